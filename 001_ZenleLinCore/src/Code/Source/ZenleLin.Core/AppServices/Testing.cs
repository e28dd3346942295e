/*
 * Reads the list of automated test sessions from the testing endpoints under the base web address,
 * and posts one session back as JSON, returning the raw reply text.
 */
using ZenleLin.Core.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using MvvmCross.Platform;

namespace ZenleLin.Core.Services
{
    public class Testing
    {
        public static async Task<List<TestSessionAutomation>> GetTests()
        {
            var tests = new List<TestSessionAutomation>();
            try
            {
                var getUrl = new Uri(AppContext.Current.BaseWebURI + "Testing/GetTests");

                var request = new HttpClient();

                var getResponse = await request.GetStringAsync(getUrl);

                tests = JsonConvert.DeserializeObject<List<TestSessionAutomation>>(getResponse);
            }
            catch (Exception ex)
            {
                // Any failure, network or JSON, is only logged here, so callers get the empty list
                // created above instead of an exception.
                Mvx.TaggedTrace("Error", ex.StackTrace);
            }

            return tests;
        }
        public static async Task<string> UpdateTest(TestSessionAutomation test)
        {
            var updateTestUrl = new Uri(AppContext.Current.BaseWebURI + "Testing/UpdateTest");

            var request = new HttpClient();

            var content = new StringContent(JsonConvert.SerializeObject(test), Encoding.UTF8, "application/json");

            var response = await request.PostAsync(updateTestUrl, content);

            // The body is read and returned without checking the status code.
            return await response.Content.ReadAsStringAsync();
        }
    }
}
