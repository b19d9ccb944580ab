/*
 * Keeps string-keyed settings in an in-memory dictionary that is loaded from "settings.cfg" in the
 * per-user, per-assembly isolated store when an instance is built. Changes stay in memory until
 * Save writes the whole dictionary back.
 */
using System;
using System.Collections.Generic;

namespace Hake_WPF
{
    using System.IO.IsolatedStorage;
    using System.IO;
    using System.Runtime.Serialization;

    class Settings
    {
        //Settings können hier hinzugefügt werden
        public const String ENDPOINTADDRESS = "endpointAddress";
        public const String NEWURGENTSTATECOLOR = "newUrgentStateColor";
        public const String GRAPHLINECOLOR = "graphLineColor";
        public const String GRAPHBACKGROUNDCOLOR = "graphBackgroundColor";

        private IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly();
        /// <summary>
        /// The serializer is fixed to Dictionary&lt;String, Object&gt;, so load and save read and
        /// write the whole dictionary in one go.
        /// </summary>
        private DataContractSerializer formatter = new DataContractSerializer(typeof(Dictionary<String, Object>));
        private Dictionary<String, Object> settings = new Dictionary<String, Object>();


        public Settings(){
            try
            {
                // OpenOrCreate creates an empty file on first run. ReadObject then throws on it,
                // and the catch keeps the empty dictionary, as it does for any unreadable file.
                using (var stream = store.OpenFile("settings.cfg", FileMode.OpenOrCreate, FileAccess.Read))
                {
                    settings = (Dictionary<String, Object>)formatter.ReadObject(stream);
                }
            }
            catch (Exception)
            {
              
            }
        }

        public void AddOrUpdate(String key, Object obj)
        {
            // Removing first lets an existing key be replaced instead of making Add throw.
            if (settings.ContainsKey(key))
                settings.Remove(key);
            settings.Add(key, obj);
        }

        public void Remove(String key)
        {
            if (settings.ContainsKey(key))
                settings.Remove(key);
        }

        /// <summary>
        /// A missing key gives null, so callers must handle null before casting.
        /// </summary>
        public Object Get(String key)
        {
            if (settings.ContainsKey(key))
                return settings[key];
            else
                return null;
        }


        public Boolean Save()
        {
            try
            {
                // FileMode.Create truncates the file, so it holds only the current dictionary.
                using (var stream = store.OpenFile("settings.cfg", FileMode.Create, FileAccess.Write))
                {
                    formatter.WriteObject(stream, settings);
                }
            }
            catch (Exception)
            {
                // Any write failure is reported as false instead of an exception.
                return false;
            }
            return true;
        }
    }
}
