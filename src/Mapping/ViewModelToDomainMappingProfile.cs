/*
 * Profile added by MappingConfig; its constructor defines no maps of its own.
 */
using AutoMapper;
using IronBug.Mappers.Configuration;

namespace IronBug.WebApi.Mapping
{
    public class ViewModelToDomainMappingProfile : ExtendedProfile
    {
        public ViewModelToDomainMappingProfile()
        {
        }
    }
}
