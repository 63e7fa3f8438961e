// Stand-in for Easy Save 3's serializer classes (namespace ES3Types): the base classes the
// project's ES3Type_* derive from, the built-in ES3Type_int/float/bool/string/intArray, and
// ES3PropertiesAttribute. ES3TypeMgr creates one instance of every ES3Type class it finds.
using System;
using Newtonsoft.Json.Linq;
using ES3Internal;

namespace ES3Types
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ES3PropertiesAttribute : Attribute
    {
        public ES3PropertiesAttribute(params string[] members) { }
    }

    /// <summary>A serializer for one type; the constructor registers it for that type.</summary>
    public abstract class ES3Type
    {
        public readonly Type type;

        protected ES3Type(Type type)
        {
            this.type = type;
            ES3TypeMgr.Add(type, this);
        }

        internal virtual JToken WriteToken(object obj) => ES3Serializer.WriteValue(type.IsPrimitive ? ES3Serializer.ConvertTo(obj, type) : obj);
        internal virtual object ReadToken(JToken token) => ES3Serializer.ReadValue(token, type);
        internal virtual void ReadIntoToken(JToken token, object obj) => ES3Serializer.ReadFields(token, obj);
    }

    /// <summary>Plain classes: written and read key by key; reading builds the instance.</summary>
    public abstract class ES3ObjectType : ES3Type
    {
        protected ES3ObjectType(Type type) : base(type) { }

        protected abstract void WriteObject(object obj, ES3Writer writer);
        protected abstract void ReadObject<T>(ES3Reader reader, object obj);
        protected abstract object ReadObject<T>(ES3Reader reader);

        internal override JToken WriteToken(object obj)
        {
            var writer = new ES3Writer();
            WriteObject(obj, writer);
            return writer.obj;
        }
        internal override object ReadToken(JToken token) => ReadObject<object>(new ES3Reader(token));
        internal override void ReadIntoToken(JToken token, object obj) => ReadObject<object>(new ES3Reader(token), obj);
    }

    /// <summary>Components: saved by value only at the top of a file (ES3File.Save/LoadInto);
    /// anywhere else they are references. A component is never created by reading.</summary>
    public abstract class ES3ComponentType : ES3Type
    {
        protected ES3ComponentType(Type type) : base(type) { }

        protected abstract void WriteComponent(object obj, ES3Writer writer);
        protected abstract void ReadComponent<T>(ES3Reader reader, object obj);

        internal override JToken WriteToken(object obj)
        {
            var writer = new ES3Writer();
            WriteComponent(obj, writer);
            return writer.obj;
        }
        internal override object ReadToken(JToken token) => null;
        internal override void ReadIntoToken(JToken token, object obj) => ReadComponent<object>(new ES3Reader(token), obj);
    }

    /// <summary>Arrays of an element type: a JSON array of the elements.</summary>
    public abstract class ES3ArrayType : ES3Type
    {
        readonly ES3Type elementType;

        public ES3ArrayType(Type arrayType, ES3Type elementType) : base(arrayType) { this.elementType = elementType; }

        ES3Type Element => elementType ?? ES3TypeMgr.Get(type.GetElementType());

        internal override JToken WriteToken(object obj)
        {
            var array = new JArray();
            foreach (object item in (Array)obj) array.Add(ES3Serializer.Write(item, Element));
            return array;
        }

        internal override object ReadToken(JToken token)
        {
            Type elem = type.GetElementType();
            var items = token as JArray ?? new JArray();
            Array array = Array.CreateInstance(elem, items.Count);
            for (int i = 0; i < items.Count; i++) array.SetValue(ES3Serializer.Read(items[i], elem, Element), i);
            return array;
        }
    }

    public class ES3Type_int : ES3Type { public static ES3Type Instance; public ES3Type_int() : base(typeof(int)) { Instance = this; } }
    public class ES3Type_float : ES3Type { public static ES3Type Instance; public ES3Type_float() : base(typeof(float)) { Instance = this; } }
    public class ES3Type_bool : ES3Type { public static ES3Type Instance; public ES3Type_bool() : base(typeof(bool)) { Instance = this; } }
    public class ES3Type_string : ES3Type { public static ES3Type Instance; public ES3Type_string() : base(typeof(string)) { Instance = this; } }
    public class ES3Type_intArray : ES3ArrayType { public static ES3Type Instance; public ES3Type_intArray() : base(typeof(int[]), ES3Type_int.Instance) { Instance = this; } }
}
