using System.Collections.Generic;

namespace Modbus
{
    /// <summary>
    /// Container for ObjectIdents
    /// </summary>
    public class ObjectList : List<ModbusObjectIdent>
    {
        /// <summary>
        /// Starts empty; entries are appended as reply objects are parsed.
        /// </summary>
        public ObjectList()
        {
        }
    }
}
