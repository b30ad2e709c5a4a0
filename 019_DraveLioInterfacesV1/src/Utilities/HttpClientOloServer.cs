/*
 * Sends JSON requests to the server at OloServerSettings.BASE_URI with Basic authentication. Each
 * call builds a fresh HttpClient through GetHttpClient, so relative URIs resolve against the base
 * address and every request carries the credentials and an Accept: application/json header. The
 * public methods report failure differently: DeleteActionAsync and PostContentAsync return a
 * BrarerixHttpResponse with the status code and empty content, while GetContentAsync throws a
 * BrarerixOloServerException, the type BrarerixOloServeHandler reads its error text from.
 */
using DraveLio.Interfaces.V1.Exceptions;
using DraveLio.Interfaces.V1.BrarerixDevice;
using DraveLio.Interfaces.V1.Services;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace DraveLio.Interfaces.V1.Utilities
{
    public class HttpClientOloServer
    {
        public HttpClientOloServer()
        {
        }

        public async Task<BrarerixHttpResponse> DeleteActionAsync(string uri)
        {
            HttpClient client = this.GetHttpClient();
            HttpResponseMessage response = await client.DeleteAsync(uri);

            // A non-success status is not thrown, so callers must check StatusCode; Content is
            // then empty.
            if (response.IsSuccessStatusCode)
            {
                string result = await response.Content.ReadAsStringAsync();
                return new BrarerixHttpResponse
                {
                    StatusCode = response.StatusCode,
                    Content = result
                };
            }
            else
            {
                return new BrarerixHttpResponse
                {
                    StatusCode = response.StatusCode,
                    Content = ""
                };
            }
        }

        public async Task<T> GetContentAsync<T>(string uri)
        {
            HttpClient client = GetHttpClient();
            HttpResponseMessage response = await client.GetAsync(uri);
            string result = await response.Content.ReadAsStringAsync();

            // Only 200 counts as success here. Any other status, including other 2xx codes, has
            // its body parsed as an HttpError and thrown.
            if (response.StatusCode == HttpStatusCode.OK)
                return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(result);

            var error = Newtonsoft.Json.JsonConvert.DeserializeObject<HttpError>(result);
            throw new BrarerixOloServerException(error.Error, error);
        }

        public async Task<BrarerixHttpResponse> PostContentAsync(string requestUriRelativ, string jsonData)
        {
            HttpResponseMessage response = null;
            try
            {
                HttpClient httpClient = this.GetHttpClient();
                StringContent content =
                    new StringContent(jsonData, Encoding.UTF8, "application/json");

                response =
                    await httpClient.PostAsync(requestUriRelativ, content);

                // Throws on any non-2xx status. The catch below logs it instead of letting it
                // propagate.
                response.EnsureSuccessStatusCode();
                string result = await response.Content.ReadAsStringAsync();

                return new BrarerixHttpResponse
                {
                    StatusCode = response.StatusCode,
                    Content = result
                };
            }
            catch (Exception ex)
            {
                BrarerixLogger.LogBook.LogEntry("PostContentAsync(11)", ex);
            }

            return new BrarerixHttpResponse
            {
                StatusCode = response?.StatusCode ?? HttpStatusCode.ServiceUnavailable,
                Content = ""
            };
        }

        private HttpClient GetHttpClient()
        {
            string baseUri = OloServerSettings.BASE_URI;
            HttpClient client = new HttpClient { BaseAddress = new Uri(baseUri) };
            // The Basic value is Base64 of "user:password" encoded as ASCII.
            string authString = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes($"{OloServerSettings.UserName}:{OloServerSettings.Password}"));
            client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", authString);

            return client;
        }
    }
}
