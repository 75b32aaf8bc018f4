/*
 * Gives a component licensing scheme a design-time license whose key is the GUID of the licensed
 * type, fixed when the object is built.
 */
using App.Strings;
using System;
using System.ComponentModel;

// LICENSE DESIGN TIME
namespace Ralvenor.Std.Libraries.Providers.License
{
public class RalvenorLicenseDesignTime : System.ComponentModel.License
{
#region Constants
    public const String DesigntimeLicenseKey = "DesignTime";
#endregion

#region Private fields
    private Type _type;
    private bool _disposed = false;
#endregion

#region Constructors 
    /// <summary>
    /// A null type is rejected here, so LicenseKey can read _type without a check.
    /// </summary>
    public RalvenorLicenseDesignTime(Type type)
    {
        if (type == null)
            throw new NullReferenceException(StringTable.GetText0());
        _type = type;
    }
#endregion;

#region Public members

    public override string LicenseKey
    {
        get
        {
            // Guid.ToString() gives the hyphenated 32-hex-digit form, so a given type yields the
            // same key on every read.
            return _type.GUID.ToString();
        }
    }

    protected virtual void Dispose(bool disposing) 
    {
        if (_disposed)
            return;
        _disposed = true;
    }

    public sealed override void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
#endregion
}
}
