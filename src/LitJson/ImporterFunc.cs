/*
 * Delegates that convert an input value to another type, untyped for internal use and generic for
 * public use.
 */
namespace LitJson
{
    internal delegate object ImporterFunc(object input);

    public delegate TValue ImporterFunc<TJson, TValue>(TJson input);
}
