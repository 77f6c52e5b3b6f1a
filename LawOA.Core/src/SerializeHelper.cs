/*
 * Provides XML serialization with XmlSerializer, to files and strings, and JSON serialization with
 * the data-contract serializer. The file methods rethrow any error, which ConfigHelper relies on
 * to tell a failed load from a good one. The string methods swallow errors and return null or
 * default instead. QywxHelper uses JsonSerializer to build its request bodies.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.Serialization.Json;

namespace LawOA.Core
{
    /// <summary>
    /// 序列化为XML
    /// </summary>
    public class SerializeHelper
    {
        public static object LoadFromFile(Type type, string filename)
        {
            FileStream fs = null;
            try
            {
                // Opening with FileShare.ReadWrite allows a read while another process is writing,
                // so a half-written file can fail to parse; ConfigHelper then keeps its loaded
                // copy.
                fs = new FileStream(filename, FileMode.Open,
                    FileAccess.Read, FileShare.ReadWrite);
                XmlSerializer xs = new XmlSerializer(type);
                return (xs.Deserialize(fs));
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        public static object LoadFromXml(Type type, string xml)
        {
            // An empty or null string returns null without creating a serializer.
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }

            try
            {
                XmlSerializer xs = new XmlSerializer(type);
                StringReader sr = new StringReader(xml);
                return xs.Deserialize(sr);
            }
            catch
            { }

            // A parse failure also returns null, so callers cannot tell bad XML from empty input.
            return null;
        }

        public static void SaveToFile(object obj,
                    string filename)
        {
            FileStream fs = null;
            try
            {
                // FileMode.Create truncates an existing file, so the whole object is rewritten on
                // each save.
                fs = new FileStream(filename, FileMode.Create,
                               FileAccess.Write, FileShare.ReadWrite);
                XmlSerializer xs = new XmlSerializer(obj.GetType());
                xs.Serialize(fs, obj);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        public static string SaveToString(object obj)
        {
            if (obj == null)
            {
                return string.Empty;
            }

            // A null obj returns an empty string above, since its type is needed to build the
            // serializer.
            XmlSerializer xs = new XmlSerializer(obj.GetType());
            MemoryStream ms = new MemoryStream();
            xs.Serialize(ms, obj);
            byte[] b = ms.ToArray();
            return Encoding.UTF8.GetString(b);
        }

        ///<summary>
        // 指定对象序列化为Json字符串
        ///</summary>
        /// <param name="t">要序列化的对象</param>
        /// <returns>Josn字符串</returns>
        public static string JsonSerializer<T>(T t)
        {
            var ser = new DataContractJsonSerializer(typeof(T));
            MemoryStream ms = new MemoryStream();

            ser.WriteObject(ms, t);

            // The bytes are decoded as UTF-8, which is the encoding this serializer writes.
            string jsonString = Encoding.UTF8.GetString(ms.ToArray());

            ms.Close();

            return jsonString;
        }

        ///<summary>
        /// 将"Josn字符串"解析为对象
        ///</summary>
        /// <typeparam name="T">如果需要，将"Josn字符串"轉換為指定的類型</typeparam>
        /// <param name="jsonString">要解析的"JSON形式"</param>
        ///<returns>对象</returns>
        public static T JsonDeserialize<T>(string jsonString)
        {
            try
            {
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
                MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(jsonString));
                return (T)ser.ReadObject(ms);
            }
            catch { }

            // Any read failure gives default(T), which is null for the class types.
            return default(T);
        }
    }
}
