/*
 * Posts one JSON status report to a fixed address when the plugin starts, then logs whether the
 * post succeeded. The report carries the server's list name, the server name and a function label.
 * The payload is built from anonymous objects and serialized with Json.NET. It is sent as UTF-8
 * bytes through a BestHTTP request whose callback does the logging.
 */
using System;
using System.Text;
using Life;
using BestHTTP;
using Newtonsoft.Json;
using Messages;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Banking
{
    class ServerStatusReporter : Plugin
    {
        /// <summary>
        /// Both labels are read from the string table once per plugin instance and are used in the
        /// console line and in the payload.
        /// </summary>
        private string functionName = StringTable.Text0();
        private string botName = StringTable.Text1();
        public ServerStatusReporter(IGameAPI api) : base(api) { }

        public override void OnPluginInit()
        {
            Console.WriteLine(StringTable.Text2() + botName + StringTable.Text3());
            // Json.NET writes anonymous-type property names as they are spelled, so name, value
            // and inline become the JSON keys. Each value falls back to the same table entry when
            // its source is null.
            var fields = new[]
            {
                new
                {
                    name = StringTable.Text4(),
                    value = Nova.serverInfo.serverListName ?? StringTable.Text5(),
                    inline = true
                },
                new
                {
                    name = StringTable.Text6(),
                    value = Nova.serverInfo.serverName ?? StringTable.Text5(),
                    inline = true
                },
                new
                {
                    name = StringTable.Text7(),
                    value = functionName ?? StringTable.Text5(),
                    inline = true
                }
            };

            // The color is sent as a plain integer, and the title repeats the bot label.
            var embed = new
            {
                title = botName ?? StringTable.Text5(),
                color = 3447003,
                fields = fields
            };

            var payload = new
            {
                username = botName ?? StringTable.Text5(),
                embeds = new[] { embed }
            };

            string json = JsonConvert.SerializeObject(payload);

            // The callback runs when the request finishes, with no response when none came; it
            // only logs, so a failed report never stops plugin startup.
            HTTPRequest request = new HTTPRequest(new Uri(StringTable.Text8()), HTTPMethods.Post, (req, response) =>
            {
                if (response != null && response.IsSuccess)
                {
                    Debug.Log(StringTable.Text13());
                }
                else
                {
                    Debug.LogError(StringTable.Text14());
                }
            });

            // Sets one request header from two table entries before the body is attached.
            request.AddHeader(StringTable.Text9(), StringTable.Text10());
            request.RawData = Encoding.UTF8.GetBytes(json);
            // Send does not wait for the reply, so the outcome is only seen in the callback's log
            // line.
            request.Send();
        }
    }
}
