/*
 * Static helpers that parse strings into numbers and dates, format dates, convert text to and from
 * Base64, serialize DataTable and DataSet objects with BinaryFormatter, and map DataTable rows
 * onto objects by reflection. Every Try* parser returns success as a bool. On success the out
 * parameter holds the parsed value; on failure it holds a zero or null, a caller default, or, for
 * two DateTime overloads, the current time. Turning a byte array back into a DataTable goes
 * through a private SerializationBinder that rejects types outside a short list. The two DataTable
 * mapping methods are extension methods: they match columns to public properties by name and
 * convert cell values with Convert.ChangeType.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.IO;

namespace Tools
{
    /// <summary>
    /// 转换辅助类
    /// </summary>
    public static class ConvertHelper
    {
        /// <summary>
        /// 解析正整数
        /// </summary>
        /// <param name="str"></param> 
        /// <param name="val"></param>
        /// <returns></returns>
        public static bool TryParsePositiveInt(string str, out int val)
        {
            // The return value combines parsing and the sign check, but val keeps whatever
            // int.TryParse wrote: "-5" gives false with val -5, "0" gives false with val 0, and
            // "abc" gives false with val 0.
            return int.TryParse(str, out val) && val > 0;
        }
        /// <summary>
        /// 解析整数
        /// </summary>
        /// <param name="str"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static bool TryParseInt(string str, out int val)
        {
            // Behaves like int.TryParse itself: on failure val is 0, with no caller-chosen
            // fallback.
            if (int.TryParse(str, out val))
            {
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// 解析 int
        /// </summary>
        /// <param name="str"></param>
        /// <param name="val"></param>
        /// <param name="defaultVal"></param>
        /// <returns></returns>
        public static bool TryParseInt(string str, out int val, int defaultVal)
        {
            if (int.TryParse(str, out val))
            {
                return true;
            }
            else
            {
                // int.TryParse has already set val to 0 on failure, so this overwrites it; e.g.
                // "12x" with default 7 returns false and val 7.
                val = defaultVal;
                return false;
            }
        }
        /// <summary>
        /// 解析 int
        /// </summary>
        /// <param name="str"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static bool TryParseInt(string str, out int? val)
        {
            int num;
            if (int.TryParse(str, out num))
            {
                val = new int?(num);
                return true;
            }
            // A null val marks failure, so callers can tell "not parsed" apart from a parsed 0.
            val = null;
            return false;
        }

        /// <summary>
        /// 解析 int
        /// </summary>
        /// <param name="str"></param>
        /// <param name="val"></param>
        /// <param name="defaultVal"></param>
        /// <returns></returns>
        public static bool TryParseInt(string str, out int? val, int? defaultVal)
        {
            int num;
            if (int.TryParse(str, out num))
            {
                val = new int?(num);
                return true;
            }
            else
            {
                // The default may itself be null, in which case failure yields null, as in the
                // two-argument nullable overload.
                val = defaultVal;
                return false;
            }
        }

        /// <summary>
        /// 解析正整数
        /// </summary>
        /// <param name="str"></param> 
        /// <param name="val"></param>
        /// <param name="defaultVal"></param>
        /// <returns></returns>
        public static bool TryParsePositiveInt(string str, out int val, int defaultVal)
        {
            if (int.TryParse(str, out val))
            {
                bool r = true;
                // Numeric but non-positive input falls back to the absolute value of the default,
                // while unparsable input below gets the default unchanged. With default -3, "-5"
                // yields val 3 and "abc" yields val -3, and both return false. Math.Abs throws
                // OverflowException when defaultVal is int.MinValue.
                if (val <= 0)
                {
                    r = false;
                    val = Math.Abs(defaultVal);
                }
                return r;
            }
            else
            {
                val = defaultVal; return false;
            }
        }
        /// <summary>
        /// 解析 long
        /// </summary>
        /// <param name="str"></param>
        /// <param name="val"></param>
        /// <param name="defaultVal"></param>
        /// <returns></returns>
        public static bool TryParseLong(string str, out long val, long defaultVal)
        {
            if (long.TryParse(str, out val))
            {
                return true;
            }
            else
            {
                // Uses the same fallback as the int overloads: failure returns false and replaces
                // the 0 from long.TryParse with defaultVal.
                val = defaultVal;
                return false;
            }
        }
        /// <summary>
        /// 解析 正整数 long
        /// </summary>
        /// <param name="str"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static bool TryParsePositiveLong(string str, out long val)
        {
            // As with TryParsePositiveInt, val holds the parsed number even when false is returned
            // for zero or a negative value.
            return long.TryParse(str, out val) && val > 0;
        }
        /// <summary>
        /// 解析float
        /// </summary>
        /// <param name="str"></param>
        /// <param name="val"></param>
        /// <param name="defaultVal"></param>
        /// <returns></returns>
        public static bool TryParseFloat(string str, out float val, float defaultVal)
        {
            // float.TryParse without a culture argument uses the current culture, so whether "1,5"
            // or "1.5" parses depends on the thread culture.
            if (float.TryParse(str, out val))
            {
                return true;
            }
            else
            {
                val = defaultVal;
                return false;
            }
        }
        /// <summary>
        /// 解析 double
        /// </summary>
        /// <param name="str"></param>
        /// <param name="val"></param>
        /// <param name="defaultVal"></param>
        /// <returns></returns>
        public static bool TryParseDouble(string str, out double val, double defaultVal)
        {
            // This overload is culture-dependent like the float one; on failure the 0 from
            // double.TryParse is replaced by defaultVal.
            if (double.TryParse(str, out val))
            {
                return true;
            }
            else
            {
                val = defaultVal;
                return false;
            }
        }
        /// <summary>
        /// 解析 正数 decimal
        /// </summary>
        /// <param name="str"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static bool TryParsePositiveDecimal(string str, out decimal val)
        {
            // Zero fails the check, so "0.00" returns false even though it parses; val still holds
            // 0.
            return decimal.TryParse(str, out val) && val > 0;
        }
        /// <summary>
        /// 解析 decimal
        /// </summary>
        /// <param name="str"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static bool TryParseDecimal(string str,out decimal val)
        {
            // On failure val is decimal 0, the same as a parsed "0", so callers must rely on the
            // return value.
            if (decimal.TryParse(str, out val))
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 解析 decimal
        /// </summary>
        /// <param name="str"></param>
        /// <param name="val"></param>
        /// <param name="defaultVal"></param>
        /// <returns></returns>
        public static bool TryParseDecimal(string str, out decimal val,decimal defaultVal)
        {
            if (decimal.TryParse(str, out val))
            {
                return true;
            }
            else
            {
                val = defaultVal;
                return false;
            }
        }

        /// <summary>
        /// 解析 decimal
        /// </summary>
        /// <param name="str"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static bool TryParseDecimal(string str, out decimal? val)
        {
            decimal tmpVal;
            if (decimal.TryParse(str, out tmpVal))
            {
                val = new decimal?(tmpVal);
                return true;
            }
            // Failure is reported as null rather than 0.
            val = null;
            return false;
        }

        /// <summary>
        /// 解析 decimal
        /// </summary>
        /// <param name="str"></param>
        /// <param name="val"></param>
        /// <param name="defaultVal"></param>
        /// <returns></returns>
        public static bool TryParseDecimal(string str, out decimal? val,decimal? defaultVal)
        {
            decimal tmpVal;
            if (decimal.TryParse(str, out tmpVal))
            {
                val = new decimal?(tmpVal);
                return true;
            }
            else
            {
                // A null defaultVal makes failure produce null.
                val = defaultVal ;
                return false;
            }
        }
        /// <summary>
        /// 解析DateTIme 失败时返回当前时间
        /// </summary>
        /// <param name="str"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static bool TryParseDateTime(string str, out DateTime val)
        {
            try
            {
                if (DateTime.TryParse(str, out val))
                {
                    return true;
                }
            }
            catch
            {
            }
            // Reached when parsing fails or when the catch swallows an exception. val becomes the
            // local time of the call, so callers must check the return value, not the date, to
            // detect bad input.
            val = DateTime.Now;
            return false;
        }
        /// <summary>
        /// 解析DateTIme 失败时返回当前时间
        /// </summary>
        /// <param name="str"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static bool TryParseDateTime(string str, out DateTime? val)
        {
            try
            {
                DateTime dt;
                if (DateTime.TryParse(str, out dt))
                {
                    val = new DateTime?(dt);
                    return true;
                }
            }
            catch
            {
            }
            // Unlike the other nullable overloads, failure yields the current time rather than
            // null, so val is non-null after every call.
            val = new DateTime?(DateTime.Now);
            return false;
        }
        /// <summary>
        /// 解析DateTIme
        /// </summary>
        /// <param name="str"></param>
        /// <param name="val"></param>
        /// <param name="defaultVal"></param>
        /// <returns></returns>
        public static bool TryParseDateTime(string str, out DateTime val, DateTime defaultVal)
        {
            try
            {
                if (DateTime.TryParse(str, out val))
                {
                    return true;
                }
            }
            catch
            {
            }
            // Falls back to the caller's default after either a false parse or a swallowed
            // exception.
            val = defaultVal;
            return false;
        }
        /// <summary>
        /// 解析DateTIme
        /// </summary>
        /// <param name="str"></param>
        /// <param name="val"></param>
        /// <param name="defaultVal"></param>
        /// <returns></returns>
        public static bool TryParseDateTime(string str, out DateTime? val, DateTime? defaultVal)
        {
            try
            {
                DateTime dt;
                if (DateTime.TryParse(str, out dt))
                {
                    val = new DateTime?(dt);
                    return true;
                }
            }
            catch
            {
            }
            // A null defaultVal makes failure produce null.
            val = defaultVal;
            return false;
        }
        /// <summary>
        /// 转换为短日期格式字符yyyy-MM-dd
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string ToShortFormatDateString(DateTime dt)
        {
            // The custom format pads month and day to two digits and uses literal hyphens
            // regardless of culture.
            return dt.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// The separator is spliced into the custom format string, so it is itself read as format
        /// text. "/" becomes the current culture's date separator, and letters such as "d" or "y"
        /// would be read as date specifiers instead of being copied. "-" or "." are copied as they
        /// are.
        /// </summary>
        public static string ToShortFormatDateString(DateTime dt,string separator)
        {
            return dt.ToString("yyyy"+ separator + "MM" + separator + "dd");
        }

        /// <summary>
        /// 转换为短日期
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ToShortFormatDateString(string str)
        {
            DateTime dt;
            // Unparsable input, including null, returns an empty string instead of throwing.
            if (DateTime.TryParse(str, out dt))
            {
                return dt.ToString("yyyy-MM-dd");
            }
            return string.Empty;
        }



        #region base64
        /// <summary>
        /// 将原始字符串转换为Base64编码的字符串
        /// </summary>
        /// <param name="encode"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string EncodeBase64(Encoding encode, string source)
        {
            string result = string.Empty;
            // Null or empty input short-circuits to an empty string without touching the encoding.
            if (source == null || source.Length == 0)
            {
                return result;
            }
            // Any exception from the encoding is swallowed and the result stays empty, so an empty
            // return can mean either empty input or a failure.
            try
            {
                result = Convert.ToBase64String(encode.GetBytes(source));
            }
            catch
            {

            }
            return result;
        }
        /// <summary>
        /// 将原始字符串转换为Base64编码的字符串 UTF-8
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string EncodeBase64(string source)
        {
            // The encoding is fixed to UTF-8, so decode with the matching UTF-8 DecodeBase64
            // overload to round-trip the text.
            return EncodeBase64(Encoding.UTF8, source);
        }

        /// <summary>
        /// 将Base64编码的字符串转换为正常显示数据
        /// </summary>
        /// <param name="encode"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string DecodeBase64(Encoding encode, string source)
        {
            string result = string.Empty;
            if (source == null || source.Length == 0)
            {
                return result;
            }
            // Malformed Base64 makes Convert.FromBase64String throw a FormatException, which is
            // swallowed here. The caller gets an empty string that cannot be told apart from empty
            // input.
            try
            {
                byte[] bytes = Convert.FromBase64String(source);
                result = encode.GetString(bytes);
            }
            catch
            {
            }
            return result;
        }
        /// <summary>
        /// 将Base64编码的字符串转换为正常显示数据 UTF-8
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public static string DecodeBase64(string result)
        {
            return DecodeBase64(Encoding.UTF8, result);
        }
        #endregion

        #region Binary与DataTable、DataSet互转

        /// <summary>
        /// 将DataTable转换为二进制流
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static byte[] ConvertDataTableToBinary(DataTable dt)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter bf = new BinaryFormatter();
                // Setting RemotingFormat to Binary makes the DataTable write its contents in
                // binary layout instead of XML. The property stays Binary on the caller's table
                // after the call.
                dt.RemotingFormat = SerializationFormat.Binary;
                bf.Serialize(stream, dt);
                // ToArray copies the buffer, so the array stays usable after the using block
                // disposes the stream.
                return stream.ToArray();
            }
        }
        /// <summary>
        /// 将DataTable转换为内存流流
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static Stream ConvertDataTableToStream(DataTable dt)
        {
            // The stream is not disposed here; the caller owns it. RemotingFormat is left as the
            // table currently has it.
            MemoryStream stream = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(stream, dt);
            // The stream is rewound to 0 so a reader starts at the beginning of the serialized
            // table.
            stream.Position = 0;
            return stream;
        }
        /// <summary>
        /// 将dataset转为binary
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static byte[] ConvertDataSetToBinary(DataSet ds)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter bf = new BinaryFormatter();
                // The DataSet is written in XML remoting format, unlike ConvertDataTableToBinary,
                // which uses Binary. The setting also remains on the caller's DataSet.
                ds.RemotingFormat = SerializationFormat.Xml;
                bf.Serialize(stream, ds);
                return stream.ToArray();
            }
        }
        /// <summary>
        /// 将dataset转为Stream
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static Stream ConvertDataSetToStream(DataSet ds)
        {
            // The caller owns and must dispose the returned stream, which is already rewound to
            // position 0.
            MemoryStream stream = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(stream, ds);
            stream.Position = 0;
            return stream;
        }
        /// <summary>
        /// 将二进制流转化为DataTable
        /// </summary>
        /// <param name="data">二进制流</param>
        /// <returns>DataTable</returns>
        public static DataTable ConvertDataToDataTable(byte[] data)
        {
             BinaryFormatter bf = new BinaryFormatter();
             // With the binder installed, every type named in the stream passes through
             // DataTableBinder.BindToType before it is loaded. An unlisted type aborts
             // deserialization with a SerializationException.
             bf.Binder = new DataTableBinder();
            using (MemoryStream ms = new MemoryStream(data))
            {
                // as returns null if the root object is not a DataTable, while unreadable data
                // throws from Deserialize.
                return bf.Deserialize(ms) as DataTable;
            }
        }

        /// <summary>
        /// 仅允许 DataTable 序列化所需的类型
        /// </summary>
        private sealed class DataTableBinder : SerializationBinder
        {
            /// <summary>
            /// These are full type names accepted from the core library assembly, matched by exact
            /// string comparison against typeName.
            /// </summary>
            private static readonly string[] AllowedCoreTypes = new string[]
            {
                "System.Collections.ArrayList",
                "System.Collections.Hashtable",
                "System.Collections.BitArray",
                "System.Guid",
                "System.DBNull",
                "System.DateTimeOffset",
                "System.Version",
                "System.UnitySerializationHolder"
            };

            /// <summary>
            /// This only checks the type. Returning null lets BinaryFormatter resolve the name with
            /// its default binding. AssemblyName reduces the assembly string to its simple name, so
            /// version and key parts are ignored. Any typeName containing "[[", the form used for
            /// generic arguments such as a List`1 of Int32, is rejected outright. Everything from
            /// System.Data or System.Data.Common passes; from mscorlib or System.Private.CoreLib
            /// only the listed names pass.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                string asm = new AssemblyName(assemblyName).Name;
                bool allowed = !typeName.Contains("[[") &&
                    ((asm == "System.Data" || asm == "System.Data.Common") ||
                     ((asm == "mscorlib" || asm == "System.Private.CoreLib") && Array.IndexOf(AllowedCoreTypes, typeName) >= 0));
                if (!allowed)
                {
                    throw new SerializationException("不允许的类型: " + typeName);
                }
                return null;
            }
        }
        #endregion

        #region datatable 转来LIST 
        /// <summary>
        /// DataTable转List集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<T> ToDataList<T>(this DataTable dt)
        {
            // dt must not be null. Each row becomes a new T created through its public
            // parameterless constructor, and the inner loop fills the matching properties.
            List<T> entityList=new List<T>();
            //成功转换实体的时候 对应的实体类一定要有对应的无参构造函数
            //重点在于知道列名和类属性的关系，知道列名以后用反射把值赋给对应的属性。
            //把所有的public属性加入到List 集合中 公有的属性
            List<PropertyInfo> propertyList = new List<PropertyInfo>(typeof(T).GetProperties());
            foreach (DataRow item in dt.Rows)
            {
                T t = Activator.CreateInstance<T>();
                //列举所有列
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    //PropertyInfo 类的对象 用来找到对应列名相同的public属性
                    PropertyInfo info = propertyList.Find(p => p.Name.ToLower() == dt.Columns[i].ColumnName.ToLower());
                    // Both names are lowercased, so column "USER_ID" fills property "User_Id".
                    // Columns without a matching public property are skipped, and properties
                    // without a column keep their defaults.
                    if (info != null)
                    {
                        try
                        {
                            // DBNull cells are skipped, leaving the property at its default value
                            // (null for a Nullable property).
                            if (!Convert.IsDBNull(item[i]))
                            {
                                object v = null;
                                // Nullable properties are detected by the type name containing
                                // "System.Nullable", and the cell is converted to the underlying
                                // type; e.g. an Int32 cell for a long? property is converted to
                                // Int64 before SetValue. Convert.ChangeType needs an IConvertible
                                // value unless the cell's type already equals the target type.
                                if (info.PropertyType.ToString().Contains("System.Nullable"))
                                {
                                    v = Convert.ChangeType(item[i], Nullable.GetUnderlyingType(info.PropertyType));
                                }
                                else
                                {
                                    v = Convert.ChangeType(item[i], info.PropertyType);
                                }
                                info.SetValue(t, v, null);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any conversion or assignment error is rethrown as a plain Exception
                            // naming the property. Only the original message is kept, and the
                            // whole call aborts without returning a partial list.
                            throw new Exception("字段[" + info.Name + "]转换出错," + ex.Message);
                        }
                    }
                }
                entityList.Add(t);
            }
            return entityList;
        }

        /// <summary>
        /// 转换为对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static T ToDataDto<T>(this  DataTable dt)
        {
            // The instance is created before the null or empty check, so T needs a public
            // parameterless constructor even for an empty table, which yields a
            // default-constructed object.
            T t = Activator.CreateInstance<T>();
            if(dt == null || dt.Rows.Count == 0)
            {
                return t;
            }
            List<PropertyInfo> propertyList = new List<PropertyInfo>(typeof(T).GetProperties());
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                // Unlike ToDataList, names must match exactly, including case, so column "user_id"
                // does not fill property "User_Id".
                PropertyInfo info = propertyList.Find(p => p.Name == dt.Columns[i].ColumnName);
                if (info != null)
                {
                    try
                    {
                        // Only row 0 is read; any further rows are ignored.
                        if (!Convert.IsDBNull(dt.Rows[0][i]))
                        {
                            object v = null;
                            if (info.PropertyType.ToString().Contains("System.Nullable"))
                            {
                                v = Convert.ChangeType(dt.Rows[0][i], Nullable.GetUnderlyingType(info.PropertyType));
                            }
                            else
                            {
                                v = Convert.ChangeType(dt.Rows[0][i], info.PropertyType);
                            }
                            info.SetValue(t, v, null);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("字段[" + info.Name + "]转换出错," + ex.Message);
                    }
                }
            }
            return t;
        }
        #endregion

    }
}
