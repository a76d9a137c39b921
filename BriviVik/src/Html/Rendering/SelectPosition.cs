/*
 * Marks one point in rendered text by paragraph, element and character index, with PosValue as a
 * single comparable number; copyPosition copies all five fields onto another instance.
 */
namespace BriviVik.Html.Rendering
{
    public class SelectPosition
    {
        public int ParaIdx = -1;
        public int EleIdx = -1;
        public int DataPos = -1;
        public long PosValue = 0;
        public bool IsLeft_DataPosHalf = true;

        public SelectPosition()
        { }

        public void copyPosition(SelectPosition targetObj)
        {
            targetObj.ParaIdx = ParaIdx;
            targetObj.EleIdx = EleIdx;
            targetObj.DataPos = DataPos;
            targetObj.PosValue = PosValue;
            targetObj.IsLeft_DataPosHalf = IsLeft_DataPosHalf;
        }

        public void recalcPos()
        {
            // Has to run after any index change; for example, (0, 0, 7) gives 7.
            PosValue = ParaIdx * 10000000L + EleIdx * 10000 + DataPos;
        }
    }
}
