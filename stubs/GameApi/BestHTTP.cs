// Stand-in of the HTTP client library (namespace BestHTTP), written from what the plugins call. It
// sends for real through HttpClient. With the environment variable STUB_HTTP_BASE set (for
// example http://127.0.0.1:8080), every request goes to that scheme, host and port instead,
// keeping its path and query.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

namespace BestHTTP
{
    public enum HTTPMethods { Post }

    public delegate void OnRequestFinishedDelegate(HTTPRequest request, HTTPResponse response);

    public class HTTPResponse
    {
        public bool IsSuccess;
        public string Message;
    }

    public class HTTPRequest
    {
        private static readonly HttpClient client = new HttpClient();

        public Uri Uri;
        public byte[] RawData;
        private readonly OnRequestFinishedDelegate callback;
        private readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();

        public HTTPRequest(Uri uri, HTTPMethods method, OnRequestFinishedDelegate callback)
        {
            Uri = uri;
            this.callback = callback;
        }

        public void AddHeader(string name, string value)
        {
            headers.Add(new KeyValuePair<string, string>(name, value));
        }

        /// <summary>
        /// Posts in the background and calls back with the response; a request that gets no
        /// answer calls back unsuccessful, with the error as its message.
        /// </summary>
        public void Send()
        {
            string redirect = Environment.GetEnvironmentVariable("STUB_HTTP_BASE");
            Uri target = string.IsNullOrEmpty(redirect) ? Uri : new Uri(new Uri(redirect), Uri.PathAndQuery);
            HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, target);
            message.Content = new ByteArrayContent(RawData ?? new byte[0]);
            foreach (KeyValuePair<string, string> header in headers)
            {
                if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value))
                    message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
            Task.Run(async () =>
            {
                HTTPResponse response = new HTTPResponse();
                try
                {
                    using (HttpResponseMessage answer = await client.SendAsync(message))
                    {
                        response.IsSuccess = answer.IsSuccessStatusCode;
                        response.Message = (int)answer.StatusCode + " " + answer.ReasonPhrase;
                    }
                }
                catch (Exception exception)
                {
                    response.Message = exception.Message;
                }
                try
                {
                    callback(this, response);
                }
                catch (Exception exception)
                {
                    Debug.LogException(exception);
                }
            });
        }
    }
}
