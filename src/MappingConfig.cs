/*
 * Adds both mapping profiles to AutoMapperService; BaseApiController's static constructor calls
 * this once before any controller maps.
 */
using IronBug.Mappers;
using IronBug.Mappers.Configuration;
using IronBug.WebApi.Mapping;

namespace IronBug.WebApi
{
    internal static class MappingConfig
    {
        internal static void RegisterMappings()
        {
            AutoMapperService.Initialize(c => {
                c.AddProfile<DomainToViewModelMappingProfile>();
                c.AddProfile<ViewModelToDomainMappingProfile>();
            });
        }
    }
}
