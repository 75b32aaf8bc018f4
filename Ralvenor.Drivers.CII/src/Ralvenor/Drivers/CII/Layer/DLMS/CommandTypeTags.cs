/*
 * Tag values identifying DLMS command types; DataNotification is written in decimal, 15 (0x0F).
 */
namespace Ralvenor.Drivers.CII.Layer.DLMS
{
    public enum CommandTypeTags
    {
        UndefType = 0,
        GeneralGloCiphering = 0xDB, //219-ui8-Hash  
        GeneralBlockTransfer = 0xE0, //224-ui8-Hash
        DataNotification = 15
    }
}
