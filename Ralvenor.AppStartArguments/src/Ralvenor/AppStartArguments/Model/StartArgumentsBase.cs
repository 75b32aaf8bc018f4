/*
 * Base for start-argument objects: GetDataAsJson serializes the derived instance's public
 * properties, and LoadFromJsonData overwrites matching properties of an existing instance from
 * JSON.
 */
using Newtonsoft.Json;
using StringLookup;

namespace Ralvenor.AppStartArguments.Model
{
    public class StartArgumentsBase
    {
        public string GetDataAsJson()
        {
            return JsonConvert.SerializeObject(this).Replace(LazyStringTable.GetCachedString0(), LazyStringTable.GetCachedString1());
        }

        public void LoadFromJsonData(string jsonData)
        {
            JsonConvert.PopulateObject(jsonData, this);
        }
    }
}
