/*
 * Holds one RTEX slave's IO map entries and derives the total IO count from them. Each new entry
 * is created linked back to this collection.
 */
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.RTEX.Env
{
    /// <summary>
    /// RTEX从站IO列表
    /// </summary>
    public class RTEXDeviceIOMapCollection : RTEXDeviceMapCollectionBase
    {
        public int IONum
        {
            get
            {
                if(Count>0)
                    return (this[Count-1] as RTEXDeviceIOMap).EndIndex + 1 ;
                return 0 ;
            }
        }

        public RTEXDeviceIOMapCollection()
            : base()
        {
        }

        public override RTEXDeviceMapBase NewItem()
        {
            return new RTEXDeviceIOMap(this);
        }
    }


}
