namespace BriviVik.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BriviVik.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap angle_pointing_to_left {
            get {
                object obj = ResourceManager.GetObject("angle_pointing_to_left", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap arrow_point_to_right {
            get {
                object obj = ResourceManager.GetObject("arrow_point_to_right", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BI_Btn_BookInfo_N {
            get {
                object obj = ResourceManager.GetObject("BI_Btn_BookInfo_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BI_Btn_BookInfo_S {
            get {
                object obj = ResourceManager.GetObject("BI_Btn_BookInfo_S", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BI_Btn_Bookmark_N {
            get {
                object obj = ResourceManager.GetObject("BI_Btn_Bookmark_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BI_Btn_Bookmark_S {
            get {
                object obj = ResourceManager.GetObject("BI_Btn_Bookmark_S", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BI_Btn_Close_N {
            get {
                object obj = ResourceManager.GetObject("BI_Btn_Close_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BI_Btn_Close_S {
            get {
                object obj = ResourceManager.GetObject("BI_Btn_Close_S", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BI_Btn_Highlight_N {
            get {
                object obj = ResourceManager.GetObject("BI_Btn_Highlight_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BI_Btn_Highlight_S {
            get {
                object obj = ResourceManager.GetObject("BI_Btn_Highlight_S", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BI_Btn_Memo_N {
            get {
                object obj = ResourceManager.GetObject("BI_Btn_Memo_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BI_Btn_Memo_S {
            get {
                object obj = ResourceManager.GetObject("BI_Btn_Memo_S", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BI_Btn_Toc_S {
            get {
                object obj = ResourceManager.GetObject("BI_Btn_Toc_S", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap boardCenter {
            get {
                object obj = ResourceManager.GetObject("boardCenter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap boardLeft {
            get {
                object obj = ResourceManager.GetObject("boardLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap boardRight {
            get {
                object obj = ResourceManager.GetObject("boardRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap book_cover_shadow {
            get {
                object obj = ResourceManager.GetObject("book_cover_shadow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap book_download {
            get {
                object obj = ResourceManager.GetObject("book_download", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bookshelf_delete {
            get {
                object obj = ResourceManager.GetObject("bookshelf_delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bookshelf_modify {
            get {
                object obj = ResourceManager.GetObject("bookshelf_modify", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BTN_Thumb_Blue {
            get {
                object obj = ResourceManager.GetObject("BTN_Thumb_Blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BTN_Thumb_Blue9x9 {
            get {
                object obj = ResourceManager.GetObject("BTN_Thumb_Blue9x9", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Ctrl_Check_Off {
            get {
                object obj = ResourceManager.GetObject("Ctrl_Check_Off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Ctrl_Check_On {
            get {
                object obj = ResourceManager.GetObject("Ctrl_Check_On", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Ctrl_Close {
            get {
                object obj = ResourceManager.GetObject("Ctrl_Close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ic_launcher {
            get {
                object obj = ResourceManager.GetObject("ic_launcher", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_note_bookmark_b {
            get {
                object obj = ResourceManager.GetObject("icon_note_bookmark_b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_note_highlighter {
            get {
                object obj = ResourceManager.GetObject("icon_note_highlighter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_note_memo {
            get {
                object obj = ResourceManager.GetObject("icon_note_memo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_note_trash {
            get {
                object obj = ResourceManager.GetObject("icon_note_trash", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ImgFntSize_Decrease_N {
            get {
                object obj = ResourceManager.GetObject("ImgFntSize_Decrease_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ImgFntSize_Increase_N {
            get {
                object obj = ResourceManager.GetObject("ImgFntSize_Increase_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap intro_img_footer {
            get {
                object obj = ResourceManager.GetObject("intro_img_footer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap intro_img_logo {
            get {
                object obj = ResourceManager.GetObject("intro_img_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap List_Delete {
            get {
                object obj = ResourceManager.GetObject("List_Delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Logo {
            get {
                object obj = ResourceManager.GetObject("Logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Logo_Symbol_1 {
            get {
                object obj = ResourceManager.GetObject("Logo_Symbol_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Logo_Symbol_2 {
            get {
                object obj = ResourceManager.GetObject("Logo_Symbol_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap mark_19_3 {
            get {
                object obj = ResourceManager.GetObject("mark_19_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SearchCtrl_Cancel {
            get {
                object obj = ResourceManager.GetObject("SearchCtrl_Cancel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SearchCtrl_Search {
            get {
                object obj = ResourceManager.GetObject("SearchCtrl_Search", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Shelf_Login {
            get {
                object obj = ResourceManager.GetObject("Shelf_Login", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Shelf_Logout {
            get {
                object obj = ResourceManager.GetObject("Shelf_Logout", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Shelf_Pref {
            get {
                object obj = ResourceManager.GetObject("Shelf_Pref", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Shelf_Search {
            get {
                object obj = ResourceManager.GetObject("Shelf_Search", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Shelf_Synch {
            get {
                object obj = ResourceManager.GetObject("Shelf_Synch", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SNSLogo_Kakao {
            get {
                object obj = ResourceManager.GetObject("SNSLogo_Kakao", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SNSLogo_Naver {
            get {
                object obj = ResourceManager.GetObject("SNSLogo_Naver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap TabMenu_Pref {
            get {
                object obj = ResourceManager.GetObject("TabMenu_Pref", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Viewer_BkStyleBtn {
            get {
                object obj = ResourceManager.GetObject("Viewer_BkStyleBtn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Viewer_BookInfo {
            get {
                object obj = ResourceManager.GetObject("Viewer_BookInfo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Viewer_Bookmark {
            get {
                object obj = ResourceManager.GetObject("Viewer_Bookmark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Viewer_Bookmark_Off {
            get {
                object obj = ResourceManager.GetObject("Viewer_Bookmark_Off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Viewer_Bookmark_On {
            get {
                object obj = ResourceManager.GetObject("Viewer_Bookmark_On", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Viewer_Close {
            get {
                object obj = ResourceManager.GetObject("Viewer_Close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Viewer_Del {
            get {
                object obj = ResourceManager.GetObject("Viewer_Del", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Viewer_DoublePgBtn {
            get {
                object obj = ResourceManager.GetObject("Viewer_DoublePgBtn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Viewer_FullScreenBtn {
            get {
                object obj = ResourceManager.GetObject("Viewer_FullScreenBtn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Viewer_Highlight {
            get {
                object obj = ResourceManager.GetObject("Viewer_Highlight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Viewer_Memo {
            get {
                object obj = ResourceManager.GetObject("Viewer_Memo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Viewer_Memo_Page {
            get {
                object obj = ResourceManager.GetObject("Viewer_Memo_Page", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Viewer_Menu_BookNote {
            get {
                object obj = ResourceManager.GetObject("Viewer_Menu_BookNote", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Viewer_Menu_Page_One {
            get {
                object obj = ResourceManager.GetObject("Viewer_Menu_Page_One", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Viewer_Menu_Page_Two {
            get {
                object obj = ResourceManager.GetObject("Viewer_Menu_Page_Two", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Viewer_Menu_Pref {
            get {
                object obj = ResourceManager.GetObject("Viewer_Menu_Pref", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Viewer_Menu_Search {
            get {
                object obj = ResourceManager.GetObject("Viewer_Menu_Search", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Viewer_Menu_Toc {
            get {
                object obj = ResourceManager.GetObject("Viewer_Menu_Toc", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Viewer_Minus {
            get {
                object obj = ResourceManager.GetObject("Viewer_Minus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Viewer_NoteBtn {
            get {
                object obj = ResourceManager.GetObject("Viewer_NoteBtn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Viewer_Plus {
            get {
                object obj = ResourceManager.GetObject("Viewer_Plus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Viewer_Search {
            get {
                object obj = ResourceManager.GetObject("Viewer_Search", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Viewer_SearchBtn {
            get {
                object obj = ResourceManager.GetObject("Viewer_SearchBtn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Viewer_SinglePgBtn {
            get {
                object obj = ResourceManager.GetObject("Viewer_SinglePgBtn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Viewer_TocBtn {
            get {
                object obj = ResourceManager.GetObject("Viewer_TocBtn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap WindowClose {
            get {
                object obj = ResourceManager.GetObject("WindowClose", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap WindowCloseIcon {
            get {
                object obj = ResourceManager.GetObject("WindowCloseIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap WindowHide {
            get {
                object obj = ResourceManager.GetObject("WindowHide", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap WindowMax {
            get {
                object obj = ResourceManager.GetObject("WindowMax", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap WindowNormal {
            get {
                object obj = ResourceManager.GetObject("WindowNormal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap WindowViewerClose {
            get {
                object obj = ResourceManager.GetObject("WindowViewerClose", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap WindowViewerHide {
            get {
                object obj = ResourceManager.GetObject("WindowViewerHide", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap WindowViewerMax {
            get {
                object obj = ResourceManager.GetObject("WindowViewerMax", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap WindowViewerNormal {
            get {
                object obj = ResourceManager.GetObject("WindowViewerNormal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap 그룹_47 {
            get {
                object obj = ResourceManager.GetObject("그룹_47", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap 그룹_48 {
            get {
                object obj = ResourceManager.GetObject("그룹_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap 그룹_49 {
            get {
                object obj = ResourceManager.GetObject("그룹_49", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap 그룹_54 {
            get {
                object obj = ResourceManager.GetObject("그룹_54", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
