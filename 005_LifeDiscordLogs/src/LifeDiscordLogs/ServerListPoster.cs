/*
 * Announces the server once at plugin start by posting its list name, server name and a fixed
 * description to a webhook address taken from the string table, not from the settings file. The
 * title is sent both as the message content and as the embed title. The request is asynchronous,
 * and only its success or failure is logged.
 */
using System;
using System.Text;
using Life;
using Life.Network;
using Life.DB;
using SQLibrary;
using Life.Level;
using Life.PeaSystem;
using Mirror;
using UnityEngine;
using System.Windows;
using Life.CheckSystem;
using Life.AchievementSystem;
using Life.InventorySystem;
using Life.VehicleSystem;
using Life.Chat;
using Life.BizSystem;
using Life.Tour;
using Life.Customization;
using Life.PermissionSystem;
using Life.CompanySystem;
using Life.WeaponSystem;
using Life.UI;
using Life.EmoteSystem;
using Life.EmailSystem;
using Life.Animation;
using Life.PlantSystem;
using Life.Network.Systems;
using Life.SurveySystem;
using Life.BoardSystem;
using Life.ModerationSystem;
using Life.AI;
using Life.Interactions;
using TMPro;
using Life.PermissionSystem.FactionSystem;
using Life.PermissionSystem.SubsidiarySystem;
using Life.PermissionSystem.GroupSystem;
using System.Linq.Expressions;
using BestHTTP;
using UnityEngine.Networking;
using Object = System.Object;
using Newtonsoft.Json;
using TextResources;

namespace LifeDiscordLogs
{
    class ServerListPoster : Plugin
    {
        /// <summary>
        /// Both texts come from the string table when the plugin is constructed; the ?? fallbacks
        /// below matter only if a lookup returns null.
        /// </summary>
        private string webhookDescription = StringTable.GetString00();
        private string webhookTitle = StringTable.GetString01();
        public ServerListPoster(IGameAPI aPI) : base(aPI)
        {
        }

        public override void OnPluginInit()
        {
            Console.WriteLine(StringTable.GetString02()+webhookTitle+StringTable.GetString03());
            // Null server info falls back to the off-value string, so an unset name never
            // serialises as JSON null.
            var field1 = new { name = StringTable.GetString04(), value = Nova.serverInfo.serverListName ?? StringTable.GetString05(), inline = true };
            var field2 = new { name = StringTable.GetString06(), value = Nova.serverInfo.serverName ?? StringTable.GetString05(), inline = true };
            var field3 = new { name = StringTable.GetString07(), value = webhookDescription ?? StringTable.GetString05(), inline = true };
            // Unlike the event posts, this embed has no timestamp, and its fields are inline so
            // Discord may place them side by side.
            var webhook = new { title = webhookTitle ?? StringTable.GetString05(), color = 3447003, fields = new[] { field1, field2, field3 }};




            var payload = new { content = webhookTitle ?? StringTable.GetString05(), embeds = new[] { webhook } };
            var jsonPayload = JsonConvert.SerializeObject(payload);

            // The callback runs once the request finishes, with no response when none came; only
            // success or failure is logged, the response body is never read.
            var request = new HTTPRequest(new Uri(StringTable.GetString08()), HTTPMethods.Post, (req, resp) =>
            {
                if (resp != null && resp.IsSuccess)
                {
                    Debug.Log(StringTable.GetString39());
                }
                else
                {
                    // Failure goes to Debug.LogError here, whereas the event handlers write their
                    // failures to the console.
                    Debug.LogError(StringTable.GetString40());
                }
            });

            request.AddHeader(StringTable.GetString09(), StringTable.GetString10());

            // add raw json data
            request.RawData = Encoding.UTF8.GetBytes(jsonPayload);

            // send the request
            request.Send();
        }
    }
}
