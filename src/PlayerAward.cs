/*
 * Holds a player's award record as a keyed dictionary, with typed properties reading and writing
 * its entries. The data constructor copies a decoded map in. It stores the "date" seconds as a
 * DateTime and the "awarded" map as a PlayerAchievement, so the getters can cast them back. Every
 * other key is kept unchanged.
 */
using System;
using System.Collections.Generic;

    public class PlayerAward : PDictionary
    {
		public PlayerAward()
        {
        }
        
        public PlayerAward(Dictionary<string, object> data)
        {
            foreach(string k in data.Keys)
            {
                if (k == "date")
                {
                    // The value must be a boxed double for this cast to succeed; 86400 seconds
                    // gives one day after the 1970 epoch.
                    date = (new DateTime(1970, 1, 1, 0, 0, 0)).AddSeconds((double)data[k]);
				} 
                else if (k == "awarded")
                {
                    awarded = new PlayerAchievement((Dictionary<string, object>)data[k]);
                }
                else
                {
                    this[k] = data[k];
                }
			}
        }

        public string playerid
        {
            get { return GetString("playerid"); }
            set {SetProperty("playerid", value);}
        }

		public string playername
		{
			get { return GetString("playername"); }
			set { SetProperty("playername", value); }
		}

		public string source
		{
			get { return GetString("source"); }
			set { SetProperty("source", value); }
		}

		public PlayerAchievement awarded
		{
			get { return ContainsKey("awarded") ? ((PlayerAchievement)this["awarded"]) : null;}
			private set { SetProperty("awarded", value); }
		}

		public long awards
		{
			get { return GetLong("awards"); }
			set { SetProperty("awards", value); }
		}

		public DateTime date
		{
			get { return ContainsKey("date") ? ((DateTime)this["date"]) : DateTime.Now; }
			private set { SetProperty("date", value); }
		}

        public string rdate
        {
            get { return GetString("rdate"); }
        }

		public Dictionary<string, object> fields
		{
			// Without an entry, each call returns a new empty dictionary, so edits to it are lost
			// unless it is assigned back.
			get { return ContainsKey("fields") ? ((Dictionary<string, object>)this["fields"]) : new Dictionary<string, object>(); }
			set { SetProperty("fields", value);}
		}
	}
