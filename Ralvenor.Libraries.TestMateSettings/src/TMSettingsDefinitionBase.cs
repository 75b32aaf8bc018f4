/*
 * Base for settings objects; Type stores their runtime type name.
 */
namespace Ralvenor.Libraries.TestMateSettings
{
    public abstract class TMSettingsDefinitionBase
    {
        public string Type { get; set; }
    }
}
