/*
 * Hosts a small Web API in memory and sends it requests read from the command line, printing each
 * one's status and body. The items sit in one static dictionary that starts with five entries.
 * Every request shares that dictionary, and the add action grows it. Building the client maps
 * attribute routes and registers the Item-to-ItemView map, so both are in place before the first
 * request is sent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Web.Http;
using IronBug.Mappers;
using IronBug.Pagination;
using IronBug.WebApi;

namespace Example
{
    public class Item
    {
        public Int32 Id { get; set; }
        public String Name { get; set; }
        public String Note { get; set; }
    }

    public class ItemView
    {
        public Int32 Id { get; set; }
        public String Name { get; set; }
    }

    public enum Color : byte
    {
        [Display(Name = "Bright red")] Red = 1,
        Green = 2,
        [Display(Name = "Deep blue")] Blue = 4
    }

    public abstract class ItemsControllerBase : BaseApiController
    {
        /// <summary>
        /// Ids come from the array index plus one, so Apple is 1 and Lime is 5. The seeded Note
        /// never reaches responses mapped to ItemView, which has no such property.
        /// </summary>
        private static readonly Dictionary<Int32, Item> Items = new[] { "Apple", "Pear", "Plum", "Fig", "Lime" }
            .Select((n, i) => new Item { Id = i + 1, Name = n, Note = "seed" }).ToDictionary(i => i.Id);

        [Route("{id:int}"), HttpGet]
        public IHttpActionResult Get(Int32 id)
        {
            // A missing id passes null to Map, and the tests expect that to answer 404 with no
            // body.
            return Map<ItemView>(Items.TryGetValue(id, out Item item) ? item : null);
        }

        [Route(""), HttpGet]
        public IHttpActionResult List(Int32 page = 1, Int32 size = 10, Boolean withoutProjection = false)
        {
            // Ordering by Id fixes what each page holds: page 2 with size 2 skips Apple and Pear
            // and yields Plum and Fig.
            return Page<ItemView>(new PagedQuery<Item>(Items.Values.AsQueryable().OrderBy(i => i.Id), page, size), withoutProjection);
        }

        [Route("count"), HttpGet]
        public IHttpActionResult Count()
        {
            return Success(Items.Count);
        }

        [Route(""), HttpPost]
        public IHttpActionResult Add(Item item)
        {
            if (String.IsNullOrEmpty(item?.Name))
                return Error("Name is required.");
            try
            {
                // Dictionary.Add throws ArgumentException on a duplicate Id, so an existing item
                // is never replaced; the catch turns the exception into an error response.
                Items.Add(item.Id, item);
            }
            catch (Exception e)
            {
                return Error(e);
            }
            return Success("Item added.", item);
        }
    }

    [RoutePrefix("items")]
    public class ItemsController : ItemsControllerBase
    {
    }

    public class EnumsController : JsonUtilController
    {
        /// <summary>
        /// Only names listed here can be looked up; the tests expect any other name, or none, to
        /// answer an empty object.
        /// </summary>
        protected override Dictionary<String, Type> Types { get; } = new Dictionary<String, Type> { { "Color", typeof(Color) } };

        [Route("enums/{typeName?}"), HttpGet]
        public override IHttpActionResult ListEnums(String typeName = null)
        {
            return base.ListEnums(typeName);
        }
    }

    public static class Program
    {
        public static readonly HttpClient Client = CreateClient();

        private static HttpClient CreateClient()
        {
            HttpConfiguration config = new HttpConfiguration();
            config.MapHttpAttributeRoutes(new CustomDirectRouteProvider());
            AutoMapperService.Initialize(c => c.CreateMap<Item, ItemView>());
            return new HttpClient(new HttpServer(config)) { BaseAddress = new Uri("http://localhost/") };
        }

        /// <summary>
        /// Each argument is one request: "METHOD path [json body]", or a bare path for GET.
        /// </summary>
        public static void Main(String[] args)
        {
            foreach (String arg in args)
            {
                // A bare path becomes a GET; otherwise splitting into at most three parts keeps
                // spaces inside the body, so 'POST /items {"Id": 6, "Name": "Kiwi"}' gives the
                // method, the path and the whole JSON.
                String[] parts = arg.StartsWith("/") ? new[] { "GET", arg } : arg.Split(new[] { ' ' }, 3);
                HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(parts[0]), parts[1]);
                if (parts.Length > 2)
                    request.Content = new StringContent(parts[2], Encoding.UTF8, "application/json");
                HttpResponseMessage response = Client.SendAsync(request).Result;
                Console.WriteLine($"{parts[0]} {parts[1]} {(Int32)response.StatusCode} {response.Content?.ReadAsStringAsync().Result}");
            }
        }
    }
}
