/*
 * Offers a fluent Map(value).To<T>() over the shared mapper in AutoMapperService.Instance, which
 * must be initialized first. The source's runtime type picks the map, so a null value throws at
 * GetType.
 */
namespace IronBug.Mappers
{
    public static class AutoMapperHelper
    {
        public static MappingSource<TSource> Map<TSource>(TSource value)
        {
            return new MappingSource<TSource>(value);
        }
    }

    public class MappingSource<TSource>
    {
        private readonly TSource value;

        internal MappingSource(TSource value)
        {
            this.value = value;
        }

        public TDestination To<TDestination>()
        {
            return (TDestination)AutoMapperService.Instance.Mapper.Map(value, value.GetType(), typeof(TDestination));
        }
    }
}
