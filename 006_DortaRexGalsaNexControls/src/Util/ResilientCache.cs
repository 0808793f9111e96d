using System;
using System.Linq;
using DortaRex.GalsaNex.Objects.Business;
using System.IO;
using DortaRex.GalsaNex.Core;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using DortaRex.GalsaNex.Objects.Offline;

namespace DortaRex.GalsaNex.Controls.Util
{
    /// <summary>
    /// This class caches the return value of a method call.  It first will attempt to use any recently cached data, then 
    /// it will attempt to load the data from the server, and finally if it's offline mode is enabled and it's 
    /// offline, at which point it will load from a local cache file.  
    /// If it's able to load online, it will save the data locally when offline is enabled.
    /// </summary>
    /// <remarks>
    /// NOTE: It is assumed and requiered that all return values for all methods that are like 'Get[Something]'
    ///       are the one of the following:  1) IBusinessBase of some entity type 2) A GalsaNex entity (that derives 
    ///       from IObjectData) or 3) a collection
    /// </remarks>
    class ResilientCache
    {
        static string _dataFile;

        static ResilientCache() {
            _dataFile = Path.Combine(AppConfig.DataDirectory, "ResilientCache.olc");
        }

        /// <summary>
        /// Gets the object.  This overload will accept a delegate method with 4 parameters
        /// </summary>
        /// <typeparam name="T">The type of the obj type.</typeparam>
        /// <param name="fetchDelegate">The fetch delegate.  This is the method that gets data from the server</param>
        /// <param name="param1">The param1.</param>
        /// <param name="param2">The param2.</param>
        /// <param name="param3">The param3.</param>
        /// <param name="param4">The param4.</param>
        /// <returns></returns>
        public static T GetObject<T, P1, P2, P3, P4>(FourParameterDelegate<T, P1, P2, P3, P4> fetchDelegate, P1 param1, P2 param2, P3 param3, P4 param4) where T : class, new() {
            string key = InternalDataCache.GetItemKey(param1) + "|" + InternalDataCache.GetItemKey(param2) + "|" + InternalDataCache.GetItemKey(param3) + "|" + InternalDataCache.GetItemKey(param4);
            T ret = InternalDataCache.GetCachedItem<T>(key);
            if (ret == null) {
                bool saveLocal = OfflineMonitor.OfflineEnabled;

                //NOTE: it is assumed that if offline mode is enabled, that the client has requested the 
                //      service to be called remotely
                if (OfflineMonitor.OfflineEnabled == false || OfflineMonitor.CurrentlyOffline == false) {
                    try {
                        ret = fetchDelegate(param1, param2, param3, param4);
                    }
                    catch (Exception) {
                        //we didn't get the data from the server so don't save it locally
                        saveLocal = false;
                        if (OfflineMonitor.OfflineEnabled) {
                            ret = RetrieveLocalObject<T>(typeof(T), key);
                        }
                    }

                }
                else {
                    //we're offline so load it from the local cache
                    ret = RetrieveLocalObject<T>(typeof(T), key);

                    //if it's not in the cache, don't save what we just loaded because it's loaded from the cache already
                    saveLocal = false;
                }

                SaveLocal<T>(ret, key, saveLocal);
            }

            return ret == null ? new T() : ret;
        }


        /// <summary>
        /// Gets the object.  This overload will accept a delegate method with 3 parameters
        /// </summary>
        /// <typeparam name="T">The type of the obj type.</typeparam>
        /// <param name="fetchDelegate">The fetch delegate.  This is the method that gets data from the server</param>
        /// <param name="param1">The param1.</param>
        /// <param name="param2">The param2.</param>
        /// <param name="param3">The param3.</param>
        /// <returns></returns>
        public static T GetObject<T, P1, P2, P3>(ThreeParameterDelegate<T, P1, P2, P3> fetchDelegate, P1 param1, P2 param2, P3 param3) where T : class, new() {
            string key = InternalDataCache.GetItemKey(param1) + "|" + InternalDataCache.GetItemKey(param2) + "|" + InternalDataCache.GetItemKey(param3);
            T ret = InternalDataCache.GetCachedItem<T>(key);
            if (ret == null) {
                bool saveLocal = OfflineMonitor.OfflineEnabled;

                //NOTE: it is assumed that if offline mode is enabled, that the client has requested the 
                //      service to be called remotely
                if (OfflineMonitor.OfflineEnabled == false || OfflineMonitor.CurrentlyOffline == false) {
                    try {
                        ret = fetchDelegate(param1, param2, param3);
                    } catch(Exception) {
                        saveLocal = false;
                        if (OfflineMonitor.OfflineEnabled) {
                            ret = RetrieveLocalObject<T>(typeof(T), key);
                        }
                    }
                }
                else {
                    ret = RetrieveLocalObject<T>(typeof(T), key);
                    saveLocal = false;
                }

                SaveLocal<T>(ret, key, saveLocal);
            }

            return ret == null ? new T() : ret;
        }


        /// <summary>
        /// Gets the object.  This overload will accept a delegate method with 2 parameters
        /// </summary>
        /// <typeparam name="T">The type of the obj type.</typeparam>
        /// <param name="fetchDelegate">The fetch delegate.  This is the method that gets data from the server</param>
        /// <param name="param1">The param1.</param>
        /// <param name="param2">The param2.</param>
        /// <returns></returns>
        public static T GetObject<T, P1, P2>(TwoParameterDelegate<T, P1, P2> fetchDelegate, P1 param1, P2 param2) where T : class, new() {
            string key = InternalDataCache.GetItemKey(param1) + "|" + InternalDataCache.GetItemKey(param2);
            T ret = InternalDataCache.GetCachedItem<T>(key);
            if (ret == null) {
                bool saveLocal = OfflineMonitor.OfflineEnabled;

                //NOTE: it is assumed that if offline mode is enabled, that the client has requested the 
                //      service to be called remotely
                if (OfflineMonitor.OfflineEnabled == false || OfflineMonitor.CurrentlyOffline == false) {
                    try {
                        ret = fetchDelegate(param1, param2);
                    }
                    catch (Exception)
                    {
                        saveLocal = false;
                        if (OfflineMonitor.OfflineEnabled) {
                            ret = RetrieveLocalObject<T>(typeof(T), key);
                        }
                    }
                }
                else {
                    ret = RetrieveLocalObject<T>(typeof(T), key);
                    saveLocal = false;
                }

                SaveLocal<T>(ret, key, saveLocal);
            }

            return ret == null ? new T() : ret;
        }


        /// <summary>
        /// Gets the object.  This overload will accept a delegate method with 1 parameters
        /// </summary>
        /// <typeparam name="T">The type of the obj type.</typeparam>
        /// <param name="fetchDelegate">The fetch delegate.  This is the method that gets data from the server</param>
        /// <param name="param1">The param1.</param>
        /// <returns></returns>
        public static T GetObject<T, P1>(OneParameterDelegate<T, P1> fetchDelegate, P1 param1) where T : class, new() {
            string key = InternalDataCache.GetItemKey(param1);
            T ret = InternalDataCache.GetCachedItem<T>(key);
            if (ret == null) {
                bool saveLocal = OfflineMonitor.OfflineEnabled;

                //NOTE: it is assumed that if offline mode is enabled, that the client has requested the 
                //      service to be called remotely
                if (OfflineMonitor.OfflineEnabled == false || OfflineMonitor.CurrentlyOffline == false) {
                    try {
                        ret = fetchDelegate(param1);
                    }
                    catch (Exception)
                    {
                        saveLocal = false;
                        if (OfflineMonitor.OfflineEnabled) {
                            ret = RetrieveLocalObject<T>(typeof(T), key);
                        }
                    }
                }
                else {
                    ret = RetrieveLocalObject<T>(typeof(T), key);
                    saveLocal = false;
                }

                SaveLocal<T>(ret, key, saveLocal);
            }

            return ret == null ? new T() : ret;
        }


        /// <summary>
        /// Gets the object.  This overload will accept a delegate method with 0 parameters
        /// </summary>
        /// <typeparam name="T">The type of the obj type.</typeparam>
        /// <param name="fetchDelegate">The fetch delegate.  This is the method that gets data from the server</param>
        /// <returns></returns>
        public static T GetObject<T>(ZeroParameterDelegate<T> fetchDelegate, string objKey = "ALL") where T : class, new() {
            T ret = InternalDataCache.GetCachedItem<T>(objKey);
            if (ret == null) {
                bool saveLocal = OfflineMonitor.OfflineEnabled;

                //NOTE: it is assumed that if offline mode is enabled, that the client has requested the 
                //      service to be called remotely
                if (OfflineMonitor.OfflineEnabled == false || OfflineMonitor.CurrentlyOffline == false) {
                    try {
                        ret = fetchDelegate();
                    }
                    catch (Exception)
                    {
                        saveLocal = false;
                        if (OfflineMonitor.OfflineEnabled) {
                            ret = RetrieveLocalObject<T>(typeof(T), objKey);
                        }
                    }
                }
                else {
                    ret = RetrieveLocalObject<T>(typeof(T), objKey);
                    saveLocal = false;
                }

                SaveLocal<T>(ret, objKey, saveLocal);
            }

            return ret == null ? new T() : ret;
        }


        /// <summary>
        /// Saves the local.  This will check for null values and save memory cached object, regardless, 
        /// but only save local to disk if the object is not null and the saveLocal flag is true
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data">The data.</param>
        /// <param name="objKey">The obj key.</param>
        /// <param name="saveLocal">if set to <c>true</c> [save local].</param>
        private static void SaveLocal<T>(T data, string objKey, bool saveLocal) where T : new() {
            if (data != null) {
                //save the memory cache copy regardless
                InternalDataCache.SaveCachedItem<T>(data, objKey);

                if (saveLocal) {
                    //save to local disk
                    SaveLocalObject<T>(data, objKey);
                }
            }
        }

        /// <summary>
        /// Finds the cached object node with the given name and key.
        /// </summary>
        /// <param name="doc">The cache document.</param>
        /// <param name="name">The type name of the object.</param>
        /// <param name="key">The obj key.</param>
        /// <returns>The matching node or null</returns>
        private static XmlNode FindObjectNode(XmlDocument doc, string name, string key) {
            string nameValue = name ?? string.Empty;
            string keyValue = key ?? string.Empty;
            foreach (XmlNode node in doc.SelectNodes("//Object")) {
                XmlAttribute nameAttr = node.Attributes == null ? null : node.Attributes["Name"];
                XmlAttribute keyAttr = node.Attributes == null ? null : node.Attributes["Key"];
                if (nameAttr != null && keyAttr != null && nameAttr.Value == nameValue && keyAttr.Value == keyValue) {
                    return node;
                }
            }

            return null;
        }

        /// <summary>
        /// Retrieves the local object.
        /// </summary>
        /// <typeparam name="T">The type of the obj type.</typeparam>
        /// <param name="objKey">
        /// The index at which to store the 
        /// </param>
        /// <returns></returns>
        public static T RetrieveLocalObject<T>(Type objType, string objKey) where T : class {
            try {
                //use xml so if we ever need to change the schema we don't have to 
                //abandon the local cache
                if (File.Exists(_dataFile)) {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(_dataFile);

                    XmlNode objData = FindObjectNode(doc, objType.Name, objKey);
                    if (objData != null) {
                        BinaryFormatter formatter = new BinaryFormatter();
                        using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(objData.InnerText))) {
                            return (T)formatter.Deserialize(ms);
                        }
                    }

                    //records are saved under the runtime type name, so also look for a record with this key holding a T
                    string keyValue = objKey ?? string.Empty;
                    foreach (XmlNode node in doc.SelectNodes("//Object")) {
                        XmlAttribute keyAttr = node.Attributes == null ? null : node.Attributes["Key"];
                        if (keyAttr != null && keyAttr.Value == keyValue) {
                            try {
                                BinaryFormatter nodeFormatter = new BinaryFormatter();
                                using (MemoryStream nodeStream = new MemoryStream(Convert.FromBase64String(node.InnerText))) {
                                    T found = nodeFormatter.Deserialize(nodeStream) as T;
                                    if (found != null) {
                                        return found;
                                    }
                                }
                            }
                            catch (Exception) {
                                //not readable as this type, keep looking
                            }
                        }
                    }
                }
            }
            catch (Exception) {
                //something went wrong, just don't throw it, but don't return anything
            }

            return null;
        }


        /// <summary>
        /// Saves the local object.
        /// </summary>
        /// <typeparam name="T">The type of the obj type.</typeparam>
        /// <param name="objToSave">The obj to save.</param>
        /// <param name="objKey">The obj key.</param>
        public static void SaveLocalObject<T>(T objToSave, string objKey) {
            try {
                XmlDocument doc = new XmlDocument();
                if (File.Exists(_dataFile)) {
                    //load it - but if the file gets corrupted, start overish
                    try {
                        doc.Load(_dataFile);
                    }
                    catch (Exception) {
                        doc.LoadXml("<ObjectList/>");
                    }
                }
                else {
                    doc.LoadXml("<ObjectList/>");
                }

                //see if this node already exists and overright it
                XmlNode objNode = FindObjectNode(doc, objToSave.GetType().Name, objKey);
                if (objNode == null) {
                    objNode = doc.CreateElement("Object");
                    XmlAttribute attr = doc.CreateAttribute("Name");
                    attr.Value = objToSave.GetType().Name;

                    XmlAttribute keyAttr = doc.CreateAttribute("Key");
                    keyAttr.Value = objKey;

                    objNode.Attributes.Append(attr);
                    objNode.Attributes.Append(keyAttr);

                    doc.DocumentElement.AppendChild(objNode);
                }

                BinaryFormatter formatter = new BinaryFormatter();
                using (MemoryStream ms = new MemoryStream()) {
                    formatter.Serialize(ms, objToSave);
                    ms.Position = 0;

                    byte[] data = new byte[ms.Length];
                    ms.Read(data, 0, (int)ms.Length);

                    objNode.InnerText = Convert.ToBase64String(data);

                    //save the data - overwritting what was there so maintain only 1 copy
                    doc.Save(_dataFile);
                }
            }
            catch (Exception) {
                //just can't save to the cached file
            }
        }
    }
}
