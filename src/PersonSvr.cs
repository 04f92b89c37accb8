using System.Data;
using System.Collections.Specialized;

namespace PersonSvr
{
    /// <summary>
    /// Implementation returned by CInterface.instance. Its members, in PersonSvr.Members.cs, read
    /// and write the database that config.xml names; a call that fails returns false and leaves its
    /// reason in ErrMsg.
    /// </summary>
    partial class PersonSvr:CInterface
    {
    }
}
