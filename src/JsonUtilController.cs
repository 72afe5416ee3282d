/*
 * Lists the members of an enum picked by name from a lookup that each subclass supplies, returning
 * each member's number, identifier and display text.
 */
using System;
using System.Collections.Generic;
using System.Web.Http;
using IronBug.Helpers;

namespace IronBug.WebApi
{
    public abstract class JsonUtilController : BaseApiController
    {
        protected abstract Dictionary<String, Type> Types { get; }
        
        public virtual IHttpActionResult ListEnums(String typeName)
        {
            // An unknown or null name returns an empty JSON object rather than 404.
            if (typeName == null || !Types.ContainsKey(typeName))
                return Json(new { });

            Type t = Types[typeName];
            Array values = Enum.GetValues(t);
            List<Object> enums = new List<Object>();
            foreach (Enum v in values)
            {
                // For a member with value 2, Key is 2, Name is its identifier and Value is the
                // text from GetDisplayName.
                enums.Add(new
                {
                    Key = Convert.ToInt64(v),
                    Name = Enum.GetName(t, v),
                    Value = GetDisplayName(v)
                });
            }
            
            return Ok(enums);
        }

        protected virtual String GetDisplayName(Enum value)
        {
            return value.DisplayName();
        }
    }
}
