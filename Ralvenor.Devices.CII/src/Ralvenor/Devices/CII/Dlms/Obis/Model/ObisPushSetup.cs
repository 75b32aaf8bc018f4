/*
 * Groups a push type with the OBIS models of its setup object's logical name and object list; the
 * constant gives 1 as the logical name's attribute id.
 */
namespace Ralvenor.Devices.CII.Dlms.Obis.Model
{
    public class ObisPushSetup
    {
        public PushTypes PushType { get; private set; }
        public ObisModel LogicalName { get; private set; }
        public ObisModel ObjectList { get; private set; }
        public const int CONST_LOGICAL_NAME_ATTRIBUTE_ID = 1;

        public ObisPushSetup(PushTypes pushType, ObisModel logicalName, ObisModel objectList)
        {
            PushType = pushType;
            LogicalName = logicalName;
            ObjectList = objectList;
        }
    }
}
