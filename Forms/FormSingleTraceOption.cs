/*
 * Holds the serializable settings for a single trace: the sample cycle, trace and trigger options,
 * and a list of the objects to record. Each TraceObject says what data to sample and how to draw
 * it as a graph line. Clone gives a caller an independent copy of the whole setup, so the copy can
 * be edited without touching the original.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evmenex.DMC.IDE.Core;
using Evmenex.DMC.IDE.Motion;

namespace Evmenex.DMC.IDE.Forms
{
    /// <summary>
    /// Every setting starts at the default shown beside its field. No setter checks its value, so
    /// any short, int or long is stored as given.
    /// </summary>
    [Serializable]
    public class TraceConfiguration
    {
        private short _TraceCycle = 1;
        public short TraceCycle
        {
            get { return _TraceCycle; }
            set{_TraceCycle = value;}
        }

        private short _LostHandle = 0;
        public short LostHandle
        {
            get { return _LostHandle; }
            set{_LostHandle = value;}
        }

        private short _TraceType = 0;
        public short TraceType
        {
            get { return _TraceType; }
            set { _TraceType = value; }
        }

        private short _TriggerType = 0;
        public short TriggerType
        {
            get { return _TriggerType; }
            set { _TriggerType = value; }
        }

        private short _TriggerObjectIndex = 0;
        public short TriggerObjectIndex
        {
            get { return _TriggerObjectIndex; }
            set { _TriggerObjectIndex = value; }
        }

        private int _TriggerMask = 0;
        public int TriggerMask
        {
            get { return _TriggerMask; }
            set { _TriggerMask = value; }
        }

        private long _TriggerCondition = 0;
        public long TriggerCondition 
        {
            get { return _TriggerCondition; }
            set { _TriggerCondition = value; }
        }

        /// <summary>
        /// Starts as an empty list, but the setter also accepts null. Clone keeps null as null
        /// rather than turning it into an empty list.
        /// </summary>
        private List<TraceObject> _TraceObjects = new List<TraceObject>();
        public List<TraceObject> TraceObjects
        {
            get { return _TraceObjects; }
            set { _TraceObjects = value; }
        }

        /// <summary>
        /// The scalar fields are copied by value. The copy gets a new list, so adding or removing
        /// objects in one configuration leaves the other unchanged. Each entry is copied through
        /// TraceObject.Copy, and null entries stay null. For example, if the original holds two
        /// objects, the copy holds two separate objects with the same values. Changing the copy's
        /// DataIndex then leaves the original's unchanged.
        /// </summary>
        public TraceConfiguration Clone()
        {
            TraceConfiguration copy = new TraceConfiguration();
            copy._TraceCycle = _TraceCycle;
            copy._LostHandle = _LostHandle;
            copy._TraceType = _TraceType;
            copy._TriggerType = _TriggerType;
            copy._TriggerObjectIndex = _TriggerObjectIndex;
            copy._TriggerMask = _TriggerMask;
            copy._TriggerCondition = _TriggerCondition;
            if (_TraceObjects == null)
            {
                copy._TraceObjects = null;
            }
            else
            {
                copy._TraceObjects = new List<TraceObject>(_TraceObjects.Count);
                foreach (TraceObject item in _TraceObjects)
                {
                    copy._TraceObjects.Add(item == null ? null : item.Copy());
                }
            }
            return copy;
        }
    }

    /// <summary>
    /// One traced data item. DataType, DataIndex, DataSubIndex, SlaveID, DataBytes and VarType
    /// describe what to sample; GraphColor, LineType and PointType describe how to draw it.
    /// </summary>
    [Serializable]
    public class TraceObject
    {
        private TraceDataType _DataType = TraceDataType.Invalid;
        public TraceDataType DataType
        {
            get { return _DataType; }
            set { _DataType = value; }
        }
        private short _DataIndex = 0;
        public short DataIndex
        {
            get { return _DataIndex; }
            set { _DataIndex = value; }
        }
        private short _DataSubIndex = 0;
        public short DataSubIndex
        {
            get { return _DataSubIndex; }
            set { _DataSubIndex = value; }
        }
        private short _SlaveID = 1001;
        public short SlaveID
        {
            get { return _SlaveID; }
            set { _SlaveID = value; }
        }
        private short _DataBytes = 1;
        public short DataBytes
        {
            get { return _DataBytes; }
            set { _DataBytes = value; }
        }

        private int _VarType = 0;
        public int VarType
        {
            get { return _VarType; }
            set { _VarType = value; }
        }

        /// <summary>
        /// Stored as a color name string (here "Blue") rather than a Color value.
        /// </summary>
        private string _GraphColor = System.Drawing.Color.Blue.Name;
        public string GraphColor
        {
            get { return _GraphColor; }
            set { _GraphColor = value; }
        }

        private short _LineType = 1;
        public short LineType
        {
            get { return _LineType; }
            set { _LineType = value; }
        }

        private short _PointType = 0;
        public short PointType
        {
            get { return _PointType; }
            set { _PointType = value; }
        }

        /// <summary>
        /// MemberwiseClone copies every field of this object into a new instance. Clone uses it for
        /// each list entry.
        /// </summary>
        internal TraceObject Copy()
        {
            return (TraceObject)MemberwiseClone();
        }
    }
}
