// Stands in for Cognex VisionPro (Cognex.VisionPro.CogSerializer): saves and loads objects with a .NET formatter.
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Cognex.VisionPro
{
    public enum CogSerializationOptionsConstants { None = 0, Minimum = 1, All = 2 }

    public static class CogSerializer
    {
        /// <summary>
        /// Ignores options, which in VisionPro choose how much of the object is saved.
        /// </summary>
        public static void SaveObjectToFile(object obj, string path, Type formatterType, CogSerializationOptionsConstants options)
        {
            IFormatter formatter = formatterType == null ? new BinaryFormatter() : (IFormatter)Activator.CreateInstance(formatterType);
            using (var fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                formatter.Serialize(fs, obj);
        }

        public static object LoadObjectFromFile(string path)
        {
            using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                return new BinaryFormatter().Deserialize(fs);
        }
    }
}
