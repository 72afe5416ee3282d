/*
 * Serves as the response envelope used by the controller helpers. Authenticated and Status default
 * to true, so only the two-argument constructor or an explicit assignment marks failure.
 */
using System;

namespace IronBug.WebApi
{
    public class JsonData
    {
        public Boolean Authenticated { get; set; } = true;
        public Boolean Status { get; set; } = true;

        public JsonData(Object data = null)
        {
            Data = data;
        }

        public JsonData(Boolean status, String message)
        {
            Status = status;
            Message = message;
        }

        public String Message { get; set; }

        public Object Data { get; set; }
    }
}
