using System.Linq;
using System.Windows.Forms;


namespace MyShapes.SDK
{
    /// <summary>
    /// Specify the task type of the interaction event.
    /// </summary>
    public enum InteractionTaskTypes
    {
        /// <summary>
        /// Explicit zero makes MouseDown the default value; MouseMove and MouseUp follow as 1 and
        /// 2.
        /// </summary>
        MouseDown=0,
        MouseMove,
        MouseUp
    }

    /// <summary>
    /// Specify the device the interaction event come from
    /// </summary>
    public enum DeviceTypes
    {
        /// <summary>
        /// Pointer is zero, so an unset device value reads as Pointer.
        /// </summary>
        Pointer=0,
        Keyboard
    }



}
