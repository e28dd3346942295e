// Stand-in for the ZenleLin web server's data access: reading columns of a row, reading request bodies, writing JSON replies.
using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZenleLinServer
{
    public static class Rows
    {
        #region Columns

        /// <summary>A column's text (null when missing or null); names are matched without regard to case.</summary>
        public static string Str(this JObject row, string column)
        {
            var token = row?.GetValue(column, StringComparison.OrdinalIgnoreCase);
            return token == null || token.Type == JTokenType.Null ? null : token.ToString();
        }

        public static Guid? Id(this JObject row, string column)
        {
            Guid id;
            return Guid.TryParse(row.Str(column), out id) ? id : (Guid?)null;
        }

        public static int Int(this JObject row, string column)
        {
            int value;
            return int.TryParse(row.Str(column), out value) ? value : 0;
        }

        public static bool Is(this JObject row, string column, Guid? id)
        {
            return id.HasValue && row.Id(column) == id;
        }

        public static bool Matches(this JObject row, string column, string text)
        {
            return text != null && string.Equals(row.Str(column)?.Trim(), text.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        public static Guid? ToGuid(string text)
        {
            Guid id;
            return Guid.TryParse(text, out id) ? id : (Guid?)null;
        }

        #endregion

        #region Requests and replies

        public static async Task<JToken> ReadJson(HttpRequest request)
        {
            using (var reader = new StreamReader(request.Body))
            {
                var text = await reader.ReadToEndAsync();
                try
                {
                    return string.IsNullOrWhiteSpace(text) ? null : DataStore.Parse(text);
                }
                catch (JsonException)
                {
                    return null;
                }
            }
        }

        public static IResult Json(object value)
        {
            return Results.Content(JsonConvert.SerializeObject(value), "application/json");
        }

        #endregion
    }
}
