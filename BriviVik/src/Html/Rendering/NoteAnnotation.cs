/*
 * Describes one annotation of an AnnotationType kind over a range of rendered text, with its key,
 * table-of-contents data, page range, drawing paths, color, selected text and comment. Start and
 * end are SelectPosition objects whose PosValue is derived from their indexes, so recalcPos has to
 * run whenever those indexes change.
 */
using BriviVik.Mgmt;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace BriviVik.Html.Rendering
{
    //unit
    public class NoteAnnotation
    {
        public string BkKey = "";
        public AnnotationType NoteType = AnnotationType.Bookmark;

        //[key]
        public bool mIsTocStart = false;
        public long RegDate = 0;
        public long AKey = -1;
        public int NcxTocIndex = -1;  //regDate를 대신한다. 2013-5-23
        public string mTocTitle = "";//ncx일 경우 원본을, opf일 경우 오리지날 문자열로 적음.
        public int mStatusTocFrm = (int)(TocStatusFrm.Scaned_Normal);

        public int StartPageOrderIndex = -1;
        public int EndPageOrderIndex = -1;

        /// <summary>
        /// Purple stays the color unless the type constructor picks another one.
        /// </summary>
        public Color SelectedColor = Color.Purple;
        /// <summary>
        /// Each instance allocates its own pair of GraphicsPath objects.
        /// </summary>
        public GraphicsPath SelectedGPath = new GraphicsPath();
        public GraphicsPath SelectedGPath_Thin = new GraphicsPath();

        public SelectPosition StartPos = new SelectPosition();
        public SelectPosition EndPos = new SelectPosition();
        
        public string SelectedText = "";
        public string CommentText = "";

        public NoteAnnotation()
        {
        }

        public NoteAnnotation(AnnotationType noteType)
        {
            NoteType = noteType;

            // Highlight becomes opaque yellow and Memo opaque cyan; every other type, Bookmark
            // included, keeps purple.
            if (NoteType == AnnotationType.Highlight)
            {
                SelectedColor = Color.FromArgb(255, 255, 252, 0);
            }
            else if (NoteType == AnnotationType.Memo)
            {
                SelectedColor = Color.FromArgb(255, 0, 252, 255);
            }
        }

        public NoteAnnotation(
            string strBkKey, AnnotationType noteType, long aKey
            , int start_paragraphIndex, int start_elementIndex, int start_charIndex, bool start_IsLeft_DataPosHalf
            , int end_paragraphIndex, int end_elementIndex, int end_charIndex, bool end_IsLeft_DataPosHalf)
        {
            AKey = aKey;
            BkKey = strBkKey;
            NoteType = noteType;

            StartPos.ParaIdx = start_paragraphIndex;
            StartPos.EleIdx = start_elementIndex;
            StartPos.DataPos = start_charIndex;
            StartPos.IsLeft_DataPosHalf = start_IsLeft_DataPosHalf;
            // Recomputed right after the indexes are set, so the PosValue can be compared with
            // page and line values; for example, paragraph 3, element 2, character 15 gives
            // 30,020,015.
            StartPos.recalcPos();

            EndPos.ParaIdx = end_paragraphIndex;
            EndPos.EleIdx = end_elementIndex;
            EndPos.DataPos = end_charIndex;
            EndPos.IsLeft_DataPosHalf = end_IsLeft_DataPosHalf;
            EndPos.recalcPos();
        }

        public void recalcPos()
        {
            StartPos.recalcPos();
            EndPos.recalcPos();
        }

        
    }
}
