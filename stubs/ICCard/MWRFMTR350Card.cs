// STAND-IN for the MWRF/MTR350 IC-card (Mifare 1K) reader driver, a device that cannot be had here.
// It keeps the one card "laid on the reader" in a JSON file (ICCard/card.json under the working
// directory, or the path in the environment variable CALRIVO_ICCARD): no file means no card.
// Sectors keep their key, blocks keep the text written to them, value blocks keep a number, so
// key checks, reading, writing, increments and decrements really happen on that file.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace CL.Hardware.ICCard
{
    public class MWRFMTR350Card
    {
        /// <summary>Key of a sector after the card was issued.</summary>
        public string DefaultKey = "A1B2C3D4E5F6";

        /// <summary>Factory key of a blank card.</summary>
        public string InitKey = "FFFFFFFFFFFF";

        public bool IsConnecting { get; private set; }

        public class CardData
        {
            public Dictionary<int, string> Keys = new Dictionary<int, string>();
            public Dictionary<string, string> Blocks = new Dictionary<string, string>();
            public Dictionary<string, uint> Values = new Dictionary<string, uint>();
        }

        private readonly Dictionary<int, string> loadedKeys = new Dictionary<int, string>();
        private readonly HashSet<int> authenticated = new HashSet<int>();

        public static string CardFile
        {
            get
            {
                string path = System.Environment.GetEnvironmentVariable("CALRIVO_ICCARD");
                return string.IsNullOrEmpty(path) ? Path.Combine(System.Environment.CurrentDirectory, "ICCard", "card.json") : path;
            }
        }

        /// <summary>Lays a blank card (factory keys, no data) on the reader.</summary>
        public static void LayBlankCard()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(CardFile));
            File.WriteAllText(CardFile, JsonConvert.SerializeObject(new CardData()));
        }

        private CardData Load()
        {
            return File.Exists(CardFile) ? JsonConvert.DeserializeObject<CardData>(File.ReadAllText(CardFile)) : null;
        }

        private void Save(CardData card)
        {
            File.WriteAllText(CardFile, JsonConvert.SerializeObject(card));
        }

        private string KeyOf(CardData card, int sector)
        {
            string key;
            return card.Keys.TryGetValue(sector, out key) ? key : InitKey;
        }

        /// <summary>The card, when it is there and the sector was authenticated.</summary>
        private CardData Open(int sector, out string msg)
        {
            CardData card = Load();
            msg = card == null ? "无卡" : (authenticated.Contains(sector) ? "" : "扇区未验证");
            return card != null && authenticated.Contains(sector) ? card : null;
        }

        public bool Connect(out int icdev, out string msg)
        {
            icdev = 1;
            msg = "";
            IsConnecting = true;
            return true;
        }

        public void Close(int icdev)
        {
            IsConnecting = false;
            authenticated.Clear();
        }

        public bool SearchCard(int icdev, int mode, ref int tagType, out string msg)
        {
            authenticated.Clear();
            bool found = File.Exists(CardFile);
            tagType = found ? 4 : 0;
            msg = found ? "" : "无卡";
            return found;
        }

        public bool LoadKeyHex(int icdev, int mode, int sector, string key, out string msg)
        {
            loadedKeys[sector] = key;
            msg = "";
            return true;
        }

        public bool Authentication(int icdev, int mode, int sector, out string msg)
        {
            CardData card = Load();
            string key;
            if (card == null || !loadedKeys.TryGetValue(sector, out key) || key != KeyOf(card, sector))
            {
                authenticated.Remove(sector);
                msg = "";
                return false;
            }
            authenticated.Add(sector);
            msg = "";
            return true;
        }

        public bool ReadCard(int icdev, int sector, int block, out string data)
        {
            CardData card = Open(sector, out data);
            if (card == null) return false;
            string text;
            data = card.Blocks.TryGetValue(sector + "," + block, out text) ? text : "";
            return true;
        }

        public bool WriteCard(int icdev, int sector, int block, string data, out string msg)
        {
            CardData card = Open(sector, out msg);
            if (card == null) return false;
            card.Blocks[sector + "," + block] = data;
            Save(card);
            return true;
        }

        public bool InitCardWithValue(int icdev, int sector, int block, int value, out string msg)
        {
            CardData card = Open(sector, out msg);
            if (card == null) return false;
            card.Values[sector + "," + block] = (uint)value;
            Save(card);
            return true;
        }

        public bool ReadCardValue(int icdev, int sector, int block, out uint value, out string msg)
        {
            value = 0;
            CardData card = Open(sector, out msg);
            if (card == null || !card.Values.TryGetValue(sector + "," + block, out value))
            {
                msg = card == null ? msg : "不是值块";
                return false;
            }
            return true;
        }

        public bool IncrementCardValue(int icdev, int sector, int block, uint value, out string msg)
        {
            uint current;
            if (!ReadCardValue(icdev, sector, block, out current, out msg)) return false;
            CardData card = Load();
            card.Values[sector + "," + block] = current + value;
            Save(card);
            return true;
        }

        public bool DecrementCardValue(int icdev, int sector, int block, uint value, out string msg)
        {
            uint current;
            if (!ReadCardValue(icdev, sector, block, out current, out msg)) return false;
            if (value > current)
            {
                msg = "余额不足";
                return false;
            }
            CardData card = Load();
            card.Values[sector + "," + block] = current - value;
            Save(card);
            return true;
        }

        public bool WriteNewPwd(int icdev, int sector, string newKey, out string msg)
        {
            CardData card = Open(sector, out msg);
            if (card == null) return false;
            card.Keys[sector] = newKey;
            Save(card);
            return true;
        }

        public void Beep(int icdev, int msec)
        {
        }
    }
}
