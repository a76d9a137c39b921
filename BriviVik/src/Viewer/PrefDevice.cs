/*
 * Holds the device-wide view options as ints, initialised to ConfigValue's paging, hidden page
 * number, slide effect, volume-key page turning and visible status bar values.
 */
namespace BriviVik.Viewer
{
    /// <summary>
    /// The device view settings of tbl_Books_Pref_Device (row pref_index 1).
    /// </summary>
    public class PrefDevice
    {
        public int mViewMode = Mgmt.ConfigValue.gPrefDevice_ViewMode_Paging;
        public int mPageNumber = Mgmt.ConfigValue.gPrefDevice_PageNumber_InVisible;
        public int mPageTurnEffect = Mgmt.ConfigValue.gPrefDevice_PageMoveEffect_Slide;
        public int mVolumeKeyUsed = Mgmt.ConfigValue.gPrefDevice_VolumnKeyUsed_MovePage;
        public int mStatusBarVisible = Mgmt.ConfigValue.gPrefDevice_StatusBar_Visible;

        /// <summary>
        /// Overwrites all five settings together; the values are stored as given, without range
        /// checks.
        /// </summary>
        public void setPref(int nViewMode, int nPageNumberVisible, int nPageTurnEffect, int nVolumeKeyUsed, int nStatusBarVisible)
        {
            this.mViewMode = nViewMode;
            this.mPageNumber = nPageNumberVisible;
            this.mPageTurnEffect = nPageTurnEffect;
            this.mVolumeKeyUsed = nVolumeKeyUsed;
            this.mStatusBarVisible = nStatusBarVisible;
        }
    }
}
