/*
 * Gives Web API controllers shared helpers that turn data into HTTP results. The mapping helpers
 * run single values or paged queries through AutoMapper, and the response helpers wrap a status
 * and message in JsonData returned with 200 OK. The static constructor registers the profiles
 * before any helper maps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using IronBug.Mappers;
using IronBug.Pagination;

namespace IronBug.WebApi
{
    public class BaseApiController : ApiController
    {
        #region Mapping

        /// <summary>
        /// Runs once, before the first controller instance is built, so mappings exist before Map
        /// or Page use them.
        /// </summary>
        static BaseApiController()
        {
            MappingConfig.RegisterMappings();
        }

        protected IHttpActionResult Map<T>(Object value)
        {
            // A null value yields 404 instead of a mapped body.
            if (value != null)
                return Ok(AutoMapperHelper.Map(value).To<T>());
            return NotFound();
        }

        protected IHttpActionResult Page<T>(IPagedQuery query, Boolean withoutProjection = false)
        {
            IEnumerable<T> result = MapViewModel<IEnumerable<T>, T>(query, withoutProjection);
            return Ok(new
            {
                Data = result,
                Total = query?.Total
            });
        }
        
        private static TCollection MapViewModel<TCollection, T>(IPagedQuery query, bool withoutProjection)
        {
            // Projection calls ProjectTo on the query, so it must also be an IQueryable. With
            // withoutProjection the items are mapped in memory.
            return (query == null)
                ? default(TCollection)
                : withoutProjection
                    ? (TCollection)AutoMapperHelper.Map(query).To<IEnumerable<T>>()
                    : (TCollection)((IQueryable)query).ProjectTo<T>(AutoMapperService.Instance.Mapper.ConfigurationProvider);
        }

        #endregion

        #region Responses

        protected IHttpActionResult Success(String message = null, Object data = null)
        {
            JsonData jd = new JsonData(true, message)
            {
                Data = data
            };

            return Ok(jd);
        }

        protected IHttpActionResult Success(Object data)
        {
            JsonData jd = new JsonData(data){ Status = true };
            
            return Ok(jd);
        }

        protected IHttpActionResult Error(String message)
        {
            JsonData jd = new JsonData(false, message);
            // Failures still return 200 with Status false; only Error(Exception) sends 400.
            return Ok(jd);
        }

        protected IHttpActionResult Error(Exception e)
        {
            return BadRequest(e.Message);
        }

        #endregion
    }
}
