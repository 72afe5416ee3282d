/*
 * An abstract AutoMapper Profile that adds nothing to its base class.
 */
using AutoMapper;

namespace IronBug.Mappers.Configuration
{
    public abstract class ExtendedProfile : Profile
    {
    }
}
