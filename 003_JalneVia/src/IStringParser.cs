/*
 * Converts between strings and values, and supplies a default value.
 */
namespace JalneVia
{
    public interface IStringParser
    { 
        object Parse(string str);
        object DefaultValue { get;}
        string ToString(object value);
    }
}
