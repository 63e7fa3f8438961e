// Stand-in for Easy Save 3's ES3Writer and ES3Reader: what the project's ES3Type_* classes call
// inside WriteObject/WriteComponent and ReadObject/ReadComponent. Both work on one JSON object.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using ES3Internal;
using ES3Types;

public class ES3Writer
{
    internal readonly JObject obj = new JObject();

    internal ES3Writer() { }

    public void WriteProperty(string name, object value, ES3Type type) => obj[name] = ES3Serializer.Write(value, type);

    /// <summary>The serializer is chosen from the value's runtime type.</summary>
    public void WriteProperty(string name, object value) => obj[name] = ES3Serializer.Write(value, null);

    public void WritePropertyByRef(string name, UnityEngine.Object value) => obj[name] = ES3Refs.Write(value);

    public void WritePrivateField(string name, object objectContainingField) =>
        obj[name] = ES3Serializer.Write(ES3Serializer.Field(objectContainingField, name).GetValue(objectContainingField), null);

    public void WritePrivateFieldByRef(string name, object objectContainingField) =>
        obj[name] = ES3Refs.Write(ES3Serializer.Field(objectContainingField, name).GetValue(objectContainingField) as UnityEngine.Object);
}

public class ES3Reader
{
    readonly JObject obj;
    JToken current;

    internal ES3Reader(JToken token) { obj = token as JObject ?? new JObject(); }

    /// <summary>The property names of the current object, in file order; Read/Skip act on the one just yielded.</summary>
    public IEnumerable<string> Properties
    {
        get
        {
            foreach (JProperty p in obj.Properties().ToList())
            {
                current = p.Value;
                yield return p.Name;
            }
            current = null;
        }
    }

    public T Read<T>() => ES3Serializer.ConvertTo<T>(ES3Serializer.Read(current, typeof(T)));

    public T Read<T>(ES3Type type) => ES3Serializer.ConvertTo<T>(ES3Serializer.Read(current, typeof(T), type));

    public void Skip() { }

    public void SetPrivateField(string name, object value, object objectContainingField)
    {
        var field = ES3Serializer.Field(objectContainingField, name);
        field.SetValue(objectContainingField, ES3Serializer.ConvertTo(value, field.FieldType));
    }
}
