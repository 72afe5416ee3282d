/*
 * Exercises the example API end to end through Program.Client, checking exact JSON for item
 * lookup, paging, the success and error envelopes, enum listings and the mapper configuration. All
 * tests share the example's static item store, so a test that adds items changes what the others
 * see.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using AutoMapper;
using Example;
using IronBug.Mappers;
using IronBug.WebApi.Mapping;
using Newtonsoft.Json.Linq;
using Xunit;

namespace IronBug.WebApi.Tests
{
    public class JobTests
    {
        /// <summary>
        /// A null body means GET, otherwise POST with JSON; both wait synchronously on the shared
        /// in-memory client.
        /// </summary>
        private static (HttpStatusCode, String) Send(String path, String body = null)
        {
            HttpResponseMessage response = (body == null ? Program.Client.GetAsync(path)
                : Program.Client.PostAsync(path, new StringContent(body, Encoding.UTF8, "application/json"))).Result;
            return (response.StatusCode, response.Content?.ReadAsStringAsync().Result);
        }

        [Fact]
        public void MapAnswersTheViewOr404()
        {
            Assert.Equal((HttpStatusCode.OK, "{\"Id\":2,\"Name\":\"Pear\"}"), Send("/items/2"));
            Assert.Equal((HttpStatusCode.NotFound, (String)null), Send("/items/99"));
        }

        [Fact]
        public void PageHoldsItsItemsAndTotalBothWays()
        {
            // The total is read live rather than fixed at five, because the add test may already
            // have put Kiwi in the store.
            JToken count = JObject.Parse(Send("/items/count").Item2)["Data"];
            foreach (String way in new[] { "false", "true" })
            {
                // Page 2 with size 2 must hold Plum and Fig whether or not the projection is
                // skipped.
                Assert.Equal("{\"Data\":[{\"Id\":3,\"Name\":\"Plum\"},{\"Id\":4,\"Name\":\"Fig\"}],\"Total\":" + count + "}",
                    Send("/items?page=2&size=2&withoutProjection=" + way).Item2);
            }
        }

        [Fact]
        public void EnvelopesTellSuccessErrorAndException()
        {
            Assert.Equal((HttpStatusCode.OK, "{\"Authenticated\":true,\"Status\":true,\"Message\":\"Item added.\",\"Data\":{\"Id\":50,\"Name\":\"Kiwi\",\"Note\":null}}"),
                Send("/items", "{\"Id\":50,\"Name\":\"Kiwi\"}"));
            Assert.Equal((HttpStatusCode.OK, "{\"Authenticated\":true,\"Status\":false,\"Message\":\"Name is required.\",\"Data\":null}"),
                Send("/items", "{\"Id\":51,\"Name\":\"\"}"));
            (HttpStatusCode status, String body) = Send("/items", "{\"Id\":1,\"Name\":\"Kiwi\"}");
            // Id 1 already exists, so the dictionary's duplicate-key exception is expected back as
            // a 400 with its message in the body.
            Assert.Equal(HttpStatusCode.BadRequest, status);
            Assert.Contains("same key", body);
            // The store still answers normally after the failed add.
            Assert.StartsWith("{\"Authenticated\":true,\"Status\":true,\"Message\":null,\"Data\":", Send("/items/count").Item2);
        }

        [Fact]
        public void ListEnumsGivesDisplayNamesOrEmpty()
        {
            Assert.Equal("[{\"Key\":1,\"Name\":\"Red\",\"Value\":\"Bright red\"},{\"Key\":2,\"Name\":\"Green\",\"Value\":\"Green\"},"
                + "{\"Key\":4,\"Name\":\"Blue\",\"Value\":\"Deep blue\"}]", Send("/enums/Color").Item2);
            // Names absent from the controller's table, and no name at all, both give an empty
            // object.
            Assert.Equal("{}", Send("/enums/Nope").Item2);
            Assert.Equal("{}", Send("/enums").Item2);
        }

        [Fact]
        public void MappingConfigKeepsBothProfilesBesideTheExamplesMap()
        {
            // Sending first makes sure Program's static client, and with it the mapper setup,
            // exists before the configuration is read.
            Assert.Equal(HttpStatusCode.OK, Send("/items/1").Item1);
            MapperConfiguration configuration = (MapperConfiguration)AutoMapperService.Instance.Mapper.ConfigurationProvider;
            String[] profiles = configuration.Profiles.Select(p => p.Name).ToArray();
            Assert.Contains(typeof(DomainToViewModelMappingProfile).FullName, profiles);
            Assert.Contains(typeof(ViewModelToDomainMappingProfile).FullName, profiles);
        }
    }
}
