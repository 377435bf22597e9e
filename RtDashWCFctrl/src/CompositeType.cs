/*
 * Data contract carrying a flag and a string through the service; both serialize via their public
 * properties, and a newly constructed instance holds true and "Hello ".
 */
using System.Runtime.Serialization;

namespace RtDashWCFctrl
{
    [DataContract]
    public class CompositeType
    {
        bool boolValue = true;
        string stringValue = "Hello ";

        [DataMember]
        public bool BoolValue
        {
            get { return boolValue; }
            set { boolValue = value; }
        }

        [DataMember]
        public string StringValue
        {
            get { return stringValue; }
            set { stringValue = value; }
        }
    }
}
