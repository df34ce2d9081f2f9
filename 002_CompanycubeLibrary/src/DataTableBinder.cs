using System;
using System.Data;
using System.Runtime.Serialization;

namespace Company.cube.Library
{
    /// <summary>
    /// 关键词表反序列化类型限制: lets BinaryFormatter read a keyword table (a DataTable, with the
    /// types its serialized form holds) from the services or a cache file, and no other type.
    /// </summary>
    public class DataTableBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type != typeof(DataTable) && type != typeof(SerializationFormat) && type != typeof(Version))
            {
                throw new SerializationException("不允许的类型: " + typeName);
            }
            return type;
        }
    }
}
