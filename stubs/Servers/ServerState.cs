/* STAND-IN for the outside servers' databases: one JSON document, kept in a file of the stand-in's
 * own and first loaded from seed.json. "tables" holds the back office's tables by the names the
 * till downloads; "received" holds what the till sent (sales, shifts, card flows, SMS); "trades"
 * holds the pay service's trades. */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CalriVo.Stubs.Servers
{
    public class ServerState
    {
        private static readonly JsonSerializerSettings jsonSettings = new JsonSerializerSettings
        {
            // Dates stay the text they were sent as, and amounts stay decimal.
            DateParseHandling = DateParseHandling.None,
            FloatParseHandling = FloatParseHandling.Decimal,
        };

        private readonly string file;

        /// <summary>
        /// The whole state; read and change it only under lock (this).
        /// </summary>
        public JObject Data { get; private set; }

        /// <summary>
        /// Set by a handler that changed Data, so the server saves the file after the request.
        /// </summary>
        public bool Changed { get; set; }

        private ServerState(string file, JObject data)
        {
            this.file = file;
            Data = data;
        }

        /// <summary>
        /// Loads stateFile when it exists, else seedFile (and writes stateFile at once).
        /// </summary>
        public static ServerState Load(string stateFile, string seedFile)
        {
            bool fromSeed = stateFile == null || !File.Exists(stateFile);
            JObject data = Parse(File.ReadAllText(fromSeed ? seedFile : stateFile, Encoding.UTF8));
            foreach (string name in new[] { "accounts", "warehouses", "smsUsers", "smsAccounts", "tokens", "trades" })
            {
                if (!(data[name] is JArray)) data[name] = new JArray();
            }
            foreach (string name in new[] { "tables", "received" })
            {
                if (!(data[name] is JObject)) data[name] = new JObject();
            }
            var state = new ServerState(stateFile, data);
            if (fromSeed)
            {
                state.Save();
            }
            return state;
        }

        public static JObject Parse(string json)
        {
            return JsonConvert.DeserializeObject<JObject>(json, jsonSettings);
        }

        public static JToken ParseToken(string json)
        {
            return JsonConvert.DeserializeObject<JToken>(json, jsonSettings);
        }

        public void Save()
        {
            Changed = false;
            if (file == null)
            {
                return;
            }
            string tmp = file + ".tmp";
            File.WriteAllText(tmp, Data.ToString(Formatting.Indented), new UTF8Encoding(false));
            if (File.Exists(file))
            {
                File.Delete(file);
            }
            File.Move(tmp, file);
        }

        /// <summary>
        /// A back-office table by name, ignoring case; null when there is no such table.
        /// </summary>
        public JArray Table(string name)
        {
            var tables = (JObject)Data["tables"];
            JProperty p = tables.Properties().FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));
            return p == null ? null : p.Value as JArray;
        }

        /// <summary>
        /// A list of things received under "received", made when first needed.
        /// </summary>
        public JArray Received(string name)
        {
            var received = (JObject)Data["received"];
            if (!(received[name] is JArray))
            {
                received[name] = new JArray();
            }
            return (JArray)received[name];
        }

        public JArray List(string name)
        {
            return (JArray)Data[name];
        }

        /// <summary>
        /// The next free TId of a table.
        /// </summary>
        public static int NextTId(JArray rows)
        {
            return rows.Count == 0 ? 1 : rows.Max(r => (int?)r["TId"] ?? 0) + 1;
        }

        /// <summary>
        /// The text of a field, "" when absent or null.
        /// </summary>
        public static string Str(JToken row, string name)
        {
            // Names are matched ignoring case, as the till's own JSON readers do.
            JToken v = row is JObject ? ((JObject)row).GetValue(name, StringComparison.OrdinalIgnoreCase) : row == null ? null : row[name];
            if (v == null || v.Type == JTokenType.Null)
            {
                return "";
            }
            return v is JValue ? Convert.ToString(((JValue)v).Value, CultureInfo.InvariantCulture) : v.ToString();
        }

        /// <summary>
        /// A number field (or number text), 0 when absent or not a number.
        /// </summary>
        public static decimal Dec(JToken row, string name)
        {
            decimal d;
            return decimal.TryParse(Str(row, name), NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : 0m;
        }

        public static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
        }
    }
}
