/*
 * Parses JSON into a T using Json.NET's default settings, so "3" gives 3.
 */
using Newtonsoft.Json;

public static class JsonConvertHelper
{
    public static T Convert<T>(string json)
    {
        return JsonConvert.DeserializeObject<T>(json);
    }
}
