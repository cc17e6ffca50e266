/*
 * Delegates that write a value to a JsonWriter, untyped for internal use and generic for public
 * use.
 */
namespace LitJson
{
    internal delegate void ExporterFunc(object obj, JsonWriter writer);

    public delegate void ExporterFunc<T>(T obj, JsonWriter writer);
}
