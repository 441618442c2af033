/*
 * Graphic2DViewControl that installs a MotionCurveDrawer at construction and exposes it typed
 * through Drawer.
 */
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using Evmenex.DMC.IDE.Motion;
using DY.Core;
using DY.Drawing.Controls;

namespace Evmenex.DMC.IDE.Forms.Controls
{   
    public class MotionCurvePanel : Graphic2DViewControl
    {
        public MotionCurveDrawer Drawer
        {
            get
            {
                // The as cast yields null if base.Drawer is later set to another drawer type.
                return base.Drawer as MotionCurveDrawer;
            }
        }
      
        public MotionCurvePanel():base()
        {
            base.Drawer = new MotionCurveDrawer();           
        }
    }
}
