using System;
using AutoMapper;

namespace IronBug.Mappers
{
    public class AutoMapperService
    {
        private static Action<IMapperConfigurationExpression> configurations;

        public static AutoMapperService Instance { get; private set; }

        public IMapper Mapper { get; private set; }

        /// <summary>
        /// Adds the configuration to those given before and rebuilds Instance from all of them.
        /// </summary>
        public static void Initialize(Action<IMapperConfigurationExpression> configure)
        {
            configurations += configure;
            Instance = new AutoMapperService { Mapper = new MapperConfiguration(configurations).CreateMapper() };
        }
    }
}
