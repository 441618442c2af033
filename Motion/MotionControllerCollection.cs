/*
 * A list of motion controllers that adds a bulk-add overload and a lookup by model id and card
 * number.
 */
using System.Collections.Generic;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// 运动控制器集合
    /// </summary>
    public class MotionControllerCollection : List<MotionControllerBase>
    {
        /// <summary>
        /// 加入多个控制器
        /// </summary>
        public void Add(IEnumerable<MotionControllerBase> items)
        {
            AddRange(items);
        }

        /// <summary>
        /// 按型号和卡号查找控制器, 找不到返回 null
        /// </summary>
        public MotionControllerBase GetItem(int modelId, int cardNo)
        {
            // List.Find returns the first controller whose ModelId and CardId both match, or null
            // when none does; later duplicates are never reached.
            return Find(m => m.ControllerFeature.ModelId == modelId && m.ControllerFeature.CardId == cardNo);
        }
    }
}
