/*
 * Shows a book's notes in a borderless pop-up list, grouped under table-of-contents titles, with
 * tabs that filter by all notes, bookmarks, highlights or memos. Load centres the form on the
 * rectangle handed in by the viewer and builds the full list; each tab click sets m_emListsType,
 * repaints the tab strip and rebuilds the list from scratch. The builders fill ListsItemPanel2
 * with title labels and note rows, and record each title group's row count in
 * NcxTocTitleRefIndexList. Delete and row-click handlers read those counts and call back into the
 * parent viewer to remove a note or jump to its page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BriviVik.Html.Rendering;
using BriviVik.Mgmt;
using BriviVik.Mgmt.Books;
using BriviVik.Properties;
using BriviVik.Viewer.Toc;

namespace BriviVik.Viewer.Lists
{
	/// <summary>
	/// Depends on the EpubViewerForm that opened it for navigation and deletion, and on the Book
	/// for the note list, so the two-argument constructor must be used for any real display.
	/// </summary>
	public class ListsForm : Form
	{
		public ListsForm()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Stores the parent rectangle only; Load applies it, because the bounds set here would be
		/// overwritten by the designer-sized layout otherwise.
		/// </summary>
		public ListsForm(EpubViewerForm parent, int nParentX, int nParentY, int nParentW, int nParentH, Book bookItem)
		{
			this.InitializeComponent();
			this.mParent = parent;
			this.m_BookItem = bookItem;
			this.mParentX = nParentX;
			this.mParentY = nParentY;
			this.mParentW = nParentW;
			this.mParentH = nParentH;
		}

		/// <summary>
		/// Centres the form on the parent rectangle. Example: parent at x 100 with width 1000 gives
		/// 100 + (1000 - 388) / 2 = 406. The mode is set to All before building, so the All tab
		/// stays dark when the mouse leaves it.
		/// </summary>
		private void ListsForm_Load(object sender, EventArgs e)
		{
			this.FormBorderStyle = FormBorderStyle.None;
			this.WindowState = FormWindowState.Normal;
			int x = this.mParentX + (this.mParentW - 388) / 2;
			int y = this.mParentY + (this.mParentH - 600) / 2;
			this.Location = new Point(x, y);
			// The form is two pixels wider and taller than the 388-wide panels set at 1,1, which
			// leaves a thin edge of the form's gray background around the white content.
			this.Size = new Size(390, 602);
			this.ListsPanel.Size = new Size(388, 600);
			this.ListsItemPanel2.Size = new Size(387, 510);
			this.m_emListsType = EM_ListsType.All;
			this.ListsItemPanel2.Show();
			this._showLists_NoteAll();
		}

		/// <summary>
		/// Rebuilds the list with every note type. Each call clears the group counts and all rows
		/// first, so calling it again after a tab switch never duplicates rows.
		/// </summary>
		private void _showLists_NoteAll()
		{
			this.NcxTocTitleRefIndexList.Clear();
			this.ListsItemPanel2.Controls.Clear();
			// The 1x1 bitmap only supplies a Graphics object for measuring text; nothing is drawn
			// on it.
			Bitmap measureBitmap = new Bitmap(1, 1);
			Graphics graphics = Graphics.FromImage(measureBitmap);
			int halfCharWidth = 0;
			int charHeight = 0;
			Font textFont = new Font(ConfigValue.gPrefBook_FontFace_FamilyName_Base, 12f);
			Font commentFont = new Font(ConfigValue.gPrefBook_FontFace_FamilyName_Base, 10f);
			// Measures one wide character to get the units that calcText and calcCommentText wrap
			// by. Example: a measured width of 16.3 becomes (int)17.2 = 17, halved to 8; a height
			// of 18.5 becomes 19.
			SizeF charSize = graphics.MeasureString("한", textFont, 100, StringFormat.GenericTypographic);
			halfCharWidth = (int)(charSize.Width + 0.9f);
			halfCharWidth /= 2;
			charHeight = (int)(charSize.Height + 0.9f);
			int itemWidth = 370;
			List<NoteAnnotation> noteList = this.m_BookItem.getNoteList();
			// Sorting by page order puts notes from the same section next to each other, which the
			// grouping below needs because it compares each note only with the previous one.
			noteList.Sort((NoteAnnotation x, NoteAnnotation y) => x.StartPageOrderIndex.CompareTo(y.StartPageOrderIndex));
			// tocTitleIndex of -1 means no group has been opened yet; -99 is a sentinel that lets
			// the first note open a group, as long as its NcxTocIndex is not -99.
			int tocTitleIndex = -1;
			int tocItemCount = 0;
			int prevTocIndex = -99;
			Label tocTitleLabel = null;
			foreach (NoteAnnotation noteAnnotation in noteList)
			{
				// A new group starts whenever the section index changes between neighbours.
				// Example: section indexes 3, 3, 5, 3 produce three groups, with two separate
				// title labels for section 3, and counts [2, 1, 1].
				if (prevTocIndex != noteAnnotation.NcxTocIndex)
				{
					try
					{
						// Stores the finished group's count at its group number. On the first
						// group tocTitleIndex is still -1, so Insert throws
						// ArgumentOutOfRangeException and the empty catch discards it, which keeps
						// a zero count out of slot 0.
						this.NcxTocTitleRefIndexList.Insert(tocTitleIndex, tocItemCount);
					}
					catch (Exception)
					{
					}
					tocItemCount = 0;
					tocTitleIndex++;
					tocTitleLabel = new Label();
					tocTitleLabel.Margin = new Padding(0);
					tocTitleLabel.Padding = new Padding(0, 30, 0, 0);
					tocTitleLabel.Font = new Font(ConfigValue.gPrefBook_FontFace_FamilyName_Base, 10f, FontStyle.Regular, GraphicsUnit.Point, 129);
					tocTitleLabel.BackColor = Color.White;
					tocTitleLabel.ForeColor = Color.FromArgb(112, 112, 112);
					tocTitleLabel.Size = new Size(itemWidth, 80);
					tocTitleLabel.TextAlign = ContentAlignment.MiddleCenter;
					tocTitleLabel.AutoSize = false;
					// A title that is empty or only whitespace gets a fixed fallback text instead.
					if (noteAnnotation.mTocTitle.Trim().Equals(""))
					{
						tocTitleLabel.Text = "목차없음";
					}
					else
					{
						tocTitleLabel.Text = noteAnnotation.mTocTitle;
					}
					// The label goes into the flow panel before the group's rows, so it sits above
					// them. At 370 wide with zero margins, no two controls fit side by side in the
					// 387-wide panel, so each one takes its own row.
					this.ListsItemPanel2.Controls.Add(tocTitleLabel);
					prevTocIndex = noteAnnotation.NcxTocIndex;
				}
				tocItemCount++;
				// Each row is given its title label and group number so the delete handler can
				// update that group's count and drop the label when the group empties.
				NoteItemPanel noteItemPanel = new NoteItemPanel(tocTitleLabel, tocTitleIndex, noteAnnotation);
				noteItemPanel.BackColor = Color.White;
				this.ListsItemPanel2.Controls.Add(noteItemPanel);
				PictureBox typeIcon = new PictureBox();
				noteItemPanel.Controls.Add(typeIcon);
				// Any type other than Bookmark or Highlight gets the memo icon.
				if (noteAnnotation.NoteType == AnnotationType.Bookmark)
				{
					typeIcon.BackgroundImage = Resources.icon_note_bookmark_b;
				}
				else if (noteAnnotation.NoteType == AnnotationType.Highlight)
				{
					typeIcon.BackgroundImage = Resources.icon_note_highlighter;
				}
				else
				{
					typeIcon.BackgroundImage = Resources.icon_note_memo;
				}
				typeIcon.Location = new Point(16, 30);
				typeIcon.Name = "btnNoteType";
				typeIcon.Size = new Size(26, 26);
				typeIcon.TabIndex = 35;
				typeIcon.TabStop = false;
				PictureBox deleteButton = new PictureBox();
				noteItemPanel.Controls.Add(deleteButton);
				deleteButton.BackgroundImage = Resources.icon_note_trash;
				deleteButton.Location = new Point(330, 30);
				deleteButton.Name = "btn_Delete";
				deleteButton.Size = new Size(22, 25);
				deleteButton.TabIndex = 35;
				deleteButton.TabStop = false;
				// A click on this child PictureBox is raised on the PictureBox rather than on the
				// row panel, so deleting does not also trigger navigation.
				deleteButton.MouseClick += new MouseEventHandler(this.btn_Delete_MouseClick);
				if (noteAnnotation.NoteType == AnnotationType.Memo)
				{
					// Memo rows stack top space, the wrapped note text, gaps, the wrapped comment
					// and bottom space, with text wrapped at 370 - 110 = 260. Example: text 38 and
					// comment 19 give 30 + 38 + 10 + 10 + 19 + 10 + 30 = 147.
					int memoHeight = 30;
					memoHeight += noteItemPanel.calcText(graphics, textFont, itemWidth - 110, halfCharWidth, charHeight);
					memoHeight += 10;
					memoHeight += 10;
					memoHeight += noteItemPanel.calcCommentText(graphics, commentFont, itemWidth - 110, halfCharWidth, charHeight);
					memoHeight += 10;
					memoHeight += 30;
					noteItemPanel.BorderStyle = BorderStyle.None;
					noteItemPanel.Margin = new Padding(0);
					noteItemPanel.Name = "panel1";
					noteItemPanel.Size = new Size(itemWidth, memoHeight);
				}
				else
				{
					// Bookmark and highlight rows have no comment, so their height is the wrapped
					// text plus 80. Example: text 19 gives 99.
					int itemHeight = noteItemPanel.calcText(graphics, textFont, itemWidth - 110, halfCharWidth, charHeight);
					itemHeight += 50;
					itemHeight += 30;
					noteItemPanel.BorderStyle = BorderStyle.None;
					noteItemPanel.Margin = new Padding(0);
					noteItemPanel.Name = "panel1";
					noteItemPanel.Size = new Size(itemWidth, itemHeight);
				}
				// The same navigation handler is attached to rows of every type.
				noteItemPanel.MouseClick += new MouseEventHandler(this.ListsItemView_Bookmark_MouseClick);
			}
			try
			{
				// Commits the last group's count. When there are no notes, tocTitleIndex is still
				// -1, the insert throws and is ignored, and the count list stays empty.
				this.NcxTocTitleRefIndexList.Insert(tocTitleIndex, tocItemCount);
			}
			catch (Exception)
			{
			}
			// Only the measuring objects are released here; the labels keep the fonts they were
			// given.
			textFont.Dispose();
			commentFont.Dispose();
			graphics.Dispose();
			measureBitmap.Dispose();
		}

		/// <summary>
		/// Same layout as the full list, but notes that are not bookmarks are skipped before the
		/// grouping check, so group numbers and counts cover bookmarks only. No comment font is
		/// created because bookmark rows never show a comment.
		/// </summary>
		private void _showLists_BookMark()
		{
			this.NcxTocTitleRefIndexList.Clear();
			this.ListsItemPanel2.Controls.Clear();
			Bitmap measureBitmap = new Bitmap(1, 1);
			Graphics graphics = Graphics.FromImage(measureBitmap);
			int halfCharWidth = 0;
			int charHeight = 0;
			Font textFont = new Font(ConfigValue.gPrefBook_FontFace_FamilyName_Base, 12f);
			SizeF charSize = graphics.MeasureString("한", textFont, 100, StringFormat.GenericTypographic);
			halfCharWidth = (int)(charSize.Width + 0.9f);
			halfCharWidth /= 2;
			charHeight = (int)(charSize.Height + 0.9f);
			int itemWidth = 370;
			List<NoteAnnotation> noteList = this.m_BookItem.getNoteList();
			noteList.Sort((NoteAnnotation x, NoteAnnotation y) => x.StartPageOrderIndex.CompareTo(y.StartPageOrderIndex));
			int tocTitleIndex = -1;
			int tocItemCount = 0;
			int prevTocIndex = -99;
			Label tocTitleLabel = null;
			foreach (NoteAnnotation noteAnnotation in noteList)
			{
				// Filtering before the section comparison keeps notes of other types from opening
				// empty title groups.
				if (noteAnnotation.NoteType == AnnotationType.Bookmark)
				{
					if (prevTocIndex != noteAnnotation.NcxTocIndex)
					{
						try
						{
							this.NcxTocTitleRefIndexList.Insert(tocTitleIndex, tocItemCount);
						}
						catch (Exception)
						{
						}
						tocItemCount = 0;
						tocTitleIndex++;
						tocTitleLabel = new Label();
						tocTitleLabel.Margin = new Padding(0);
						tocTitleLabel.Padding = new Padding(0, 30, 0, 0);
						tocTitleLabel.Font = new Font(ConfigValue.gPrefBook_FontFace_FamilyName_Base, 10f, FontStyle.Regular, GraphicsUnit.Point, 129);
						tocTitleLabel.BackColor = Color.White;
						tocTitleLabel.ForeColor = Color.FromArgb(112, 112, 112);
						tocTitleLabel.Size = new Size(itemWidth, 80);
						tocTitleLabel.TextAlign = ContentAlignment.MiddleCenter;
						tocTitleLabel.AutoSize = false;
						if (noteAnnotation.mTocTitle.Trim().Equals(""))
						{
							tocTitleLabel.Text = "목차없음";
						}
						else
						{
							tocTitleLabel.Text = noteAnnotation.mTocTitle;
						}
						this.ListsItemPanel2.Controls.Add(tocTitleLabel);
						prevTocIndex = noteAnnotation.NcxTocIndex;
					}
					tocItemCount++;
					NoteItemPanel noteItemPanel = new NoteItemPanel(tocTitleLabel, tocTitleIndex, noteAnnotation);
					noteItemPanel.BackColor = Color.White;
					this.ListsItemPanel2.Controls.Add(noteItemPanel);
					PictureBox typeIcon = new PictureBox();
					noteItemPanel.Controls.Add(typeIcon);
					typeIcon.BackgroundImage = Resources.icon_note_bookmark_b;
					typeIcon.Location = new Point(16, 30);
					typeIcon.Name = "btnNoteType";
					typeIcon.Size = new Size(26, 26);
					typeIcon.TabIndex = 35;
					typeIcon.TabStop = false;
					PictureBox deleteButton = new PictureBox();
					noteItemPanel.Controls.Add(deleteButton);
					deleteButton.BackgroundImage = Resources.icon_note_trash;
					deleteButton.Location = new Point(330, 30);
					deleteButton.Name = "btn_Delete";
					deleteButton.Size = new Size(22, 25);
					deleteButton.TabIndex = 35;
					deleteButton.TabStop = false;
					deleteButton.MouseClick += new MouseEventHandler(this.btn_Delete_MouseClick);
					// Height is the wrapped text plus 80, the same as bookmark rows in the full
					// list.
					int itemHeight = noteItemPanel.calcText(graphics, textFont, itemWidth - 110, halfCharWidth, charHeight);
					itemHeight += 50;
					itemHeight += 30;
					noteItemPanel.BorderStyle = BorderStyle.None;
					noteItemPanel.Margin = new Padding(0);
					noteItemPanel.Name = "panel1";
					noteItemPanel.Size = new Size(itemWidth, itemHeight);
					noteItemPanel.MouseClick += new MouseEventHandler(this.ListsItemView_Bookmark_MouseClick);
				}
			}
			try
			{
				this.NcxTocTitleRefIndexList.Insert(tocTitleIndex, tocItemCount);
			}
			catch (Exception)
			{
			}
			textFont.Dispose();
			graphics.Dispose();
			measureBitmap.Dispose();
		}

		/// <summary>
		/// Highlight-only version of the builder. As with bookmarks, filtering comes first so
		/// counts match the visible rows.
		/// </summary>
		private void _showLists_Highlight()
		{
			this.NcxTocTitleRefIndexList.Clear();
			this.ListsItemPanel2.Controls.Clear();
			Bitmap measureBitmap = new Bitmap(1, 1);
			Graphics graphics = Graphics.FromImage(measureBitmap);
			int halfCharWidth = 0;
			int charHeight = 0;
			Font textFont = new Font(ConfigValue.gPrefBook_FontFace_FamilyName_Base, 12f);
			SizeF charSize = graphics.MeasureString("한", textFont, 100, StringFormat.GenericTypographic);
			halfCharWidth = (int)(charSize.Width + 0.9f);
			halfCharWidth /= 2;
			charHeight = (int)(charSize.Height + 0.9f);
			int itemWidth = 370;
			List<NoteAnnotation> noteList = this.m_BookItem.getNoteList();
			noteList.Sort((NoteAnnotation x, NoteAnnotation y) => x.StartPageOrderIndex.CompareTo(y.StartPageOrderIndex));
			int tocTitleIndex = -1;
			int tocItemCount = 0;
			int prevTocIndex = -99;
			Label tocTitleLabel = null;
			foreach (NoteAnnotation noteAnnotation in noteList)
			{
				// Only highlights take part in grouping, so a section whose notes are all of other
				// types gets no title.
				if (noteAnnotation.NoteType == AnnotationType.Highlight)
				{
					if (prevTocIndex != noteAnnotation.NcxTocIndex)
					{
						try
						{
							this.NcxTocTitleRefIndexList.Insert(tocTitleIndex, tocItemCount);
						}
						catch (Exception)
						{
						}
						tocItemCount = 0;
						tocTitleIndex++;
						tocTitleLabel = new Label();
						tocTitleLabel.Margin = new Padding(0);
						tocTitleLabel.Padding = new Padding(0, 30, 0, 0);
						tocTitleLabel.Font = new Font(ConfigValue.gPrefBook_FontFace_FamilyName_Base, 10f, FontStyle.Regular, GraphicsUnit.Point, 129);
						tocTitleLabel.BackColor = Color.White;
						tocTitleLabel.ForeColor = Color.FromArgb(112, 112, 112);
						tocTitleLabel.Size = new Size(itemWidth, 80);
						tocTitleLabel.TextAlign = ContentAlignment.MiddleCenter;
						tocTitleLabel.AutoSize = false;
						if (noteAnnotation.mTocTitle.Trim().Equals(""))
						{
							tocTitleLabel.Text = "목차없음";
						}
						else
						{
							tocTitleLabel.Text = noteAnnotation.mTocTitle;
						}
						this.ListsItemPanel2.Controls.Add(tocTitleLabel);
						prevTocIndex = noteAnnotation.NcxTocIndex;
					}
					tocItemCount++;
					NoteItemPanel noteItemPanel = new NoteItemPanel(tocTitleLabel, tocTitleIndex, noteAnnotation);
					noteItemPanel.BackColor = Color.White;
					this.ListsItemPanel2.Controls.Add(noteItemPanel);
					PictureBox typeIcon = new PictureBox();
					noteItemPanel.Controls.Add(typeIcon);
					typeIcon.BackgroundImage = Resources.icon_note_highlighter;
					typeIcon.Location = new Point(16, 30);
					typeIcon.Name = "btnNoteType";
					typeIcon.Size = new Size(26, 26);
					typeIcon.TabIndex = 35;
					typeIcon.TabStop = false;
					PictureBox deleteButton = new PictureBox();
					noteItemPanel.Controls.Add(deleteButton);
					deleteButton.BackgroundImage = Resources.icon_note_trash;
					deleteButton.Location = new Point(330, 30);
					deleteButton.Name = "btn_Delete";
					deleteButton.Size = new Size(22, 25);
					deleteButton.TabIndex = 35;
					deleteButton.TabStop = false;
					deleteButton.MouseClick += new MouseEventHandler(this.btn_Delete_MouseClick);
					int itemHeight = noteItemPanel.calcText(graphics, textFont, itemWidth - 110, halfCharWidth, charHeight);
					itemHeight += 50;
					itemHeight += 30;
					noteItemPanel.BorderStyle = BorderStyle.None;
					noteItemPanel.Margin = new Padding(0);
					noteItemPanel.Name = "panel1";
					noteItemPanel.Size = new Size(itemWidth, itemHeight);
					noteItemPanel.MouseClick += new MouseEventHandler(this.ListsItemView_Bookmark_MouseClick);
				}
			}
			try
			{
				this.NcxTocTitleRefIndexList.Insert(tocTitleIndex, tocItemCount);
			}
			catch (Exception)
			{
			}
			textFont.Dispose();
			graphics.Dispose();
			measureBitmap.Dispose();
		}

		/// <summary>
		/// Memo-only version of the builder. It needs the comment font because memo rows add the
		/// wrapped comment to their height.
		/// </summary>
		private void _showLists_Memo()
		{
			this.NcxTocTitleRefIndexList.Clear();
			this.ListsItemPanel2.Controls.Clear();
			Bitmap measureBitmap = new Bitmap(1, 1);
			Graphics graphics = Graphics.FromImage(measureBitmap);
			int halfCharWidth = 0;
			int charHeight = 0;
			Font textFont = new Font(ConfigValue.gPrefBook_FontFace_FamilyName_Base, 12f);
			Font commentFont = new Font(ConfigValue.gPrefBook_FontFace_FamilyName_Base, 10f);
			SizeF charSize = graphics.MeasureString("한", textFont, 100, StringFormat.GenericTypographic);
			halfCharWidth = (int)(charSize.Width + 0.9f);
			halfCharWidth /= 2;
			charHeight = (int)(charSize.Height + 0.9f);
			int itemWidth = 370;
			List<NoteAnnotation> noteList = this.m_BookItem.getNoteList();
			noteList.Sort((NoteAnnotation x, NoteAnnotation y) => x.StartPageOrderIndex.CompareTo(y.StartPageOrderIndex));
			int tocTitleIndex = -1;
			int tocItemCount = 0;
			int prevTocIndex = -99;
			Label tocTitleLabel = null;
			foreach (NoteAnnotation noteAnnotation in noteList)
			{
				// Only memos take part in grouping; the per-group counts therefore count memos
				// alone.
				if (noteAnnotation.NoteType == AnnotationType.Memo)
				{
					if (prevTocIndex != noteAnnotation.NcxTocIndex)
					{
						try
						{
							this.NcxTocTitleRefIndexList.Insert(tocTitleIndex, tocItemCount);
						}
						catch (Exception)
						{
						}
						tocItemCount = 0;
						tocTitleIndex++;
						tocTitleLabel = new Label();
						tocTitleLabel.Margin = new Padding(0);
						tocTitleLabel.Padding = new Padding(0, 30, 0, 0);
						tocTitleLabel.Font = new Font(ConfigValue.gPrefBook_FontFace_FamilyName_Base, 10f, FontStyle.Regular, GraphicsUnit.Point, 129);
						tocTitleLabel.BackColor = Color.White;
						tocTitleLabel.ForeColor = Color.FromArgb(112, 112, 112);
						tocTitleLabel.Size = new Size(itemWidth, 80);
						tocTitleLabel.TextAlign = ContentAlignment.MiddleCenter;
						tocTitleLabel.AutoSize = false;
						if (noteAnnotation.mTocTitle.Trim().Equals(""))
						{
							tocTitleLabel.Text = "목차없음";
						}
						else
						{
							tocTitleLabel.Text = noteAnnotation.mTocTitle;
						}
						this.ListsItemPanel2.Controls.Add(tocTitleLabel);
						prevTocIndex = noteAnnotation.NcxTocIndex;
					}
					tocItemCount++;
					NoteItemPanel noteItemPanel = new NoteItemPanel(tocTitleLabel, tocTitleIndex, noteAnnotation);
					noteItemPanel.BackColor = Color.White;
					this.ListsItemPanel2.Controls.Add(noteItemPanel);
					PictureBox typeIcon = new PictureBox();
					noteItemPanel.Controls.Add(typeIcon);
					typeIcon.BackgroundImage = Resources.icon_note_memo;
					typeIcon.Location = new Point(16, 30);
					typeIcon.Name = "btnNoteType";
					typeIcon.Size = new Size(26, 26);
					typeIcon.TabIndex = 35;
					typeIcon.TabStop = false;
					PictureBox deleteButton = new PictureBox();
					noteItemPanel.Controls.Add(deleteButton);
					deleteButton.BackgroundImage = Resources.icon_note_trash;
					deleteButton.Location = new Point(330, 30);
					deleteButton.Name = "btn_Delete";
					deleteButton.Size = new Size(22, 25);
					deleteButton.TabIndex = 35;
					deleteButton.TabStop = false;
					deleteButton.MouseClick += new MouseEventHandler(this.btn_Delete_MouseClick);
					// Same memo height formula as the full list: 70 pixels of fixed space plus
					// text and comment.
					int memoHeight = 30;
					memoHeight += noteItemPanel.calcText(graphics, textFont, itemWidth - 110, halfCharWidth, charHeight);
					memoHeight += 10;
					memoHeight += 10;
					memoHeight += noteItemPanel.calcCommentText(graphics, commentFont, itemWidth - 110, halfCharWidth, charHeight);
					memoHeight += 10;
					memoHeight += 30;
					noteItemPanel.BorderStyle = BorderStyle.None;
					noteItemPanel.Margin = new Padding(0);
					noteItemPanel.Name = "panel1";
					noteItemPanel.Size = new Size(itemWidth, memoHeight);
					noteItemPanel.MouseClick += new MouseEventHandler(this.ListsItemView_Bookmark_MouseClick);
				}
			}
			try
			{
				this.NcxTocTitleRefIndexList.Insert(tocTitleIndex, tocItemCount);
			}
			catch (Exception)
			{
			}
			textFont.Dispose();
			commentFont.Dispose();
			graphics.Dispose();
			measureBitmap.Dispose();
		}

		private void btn_BookInfo_MouseEnter(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Moves the viewer to the page where the clicked note starts, then closes the list. The
		/// sender must be a NoteItemPanel, which every builder guarantees by attaching this handler
		/// only to rows.
		/// </summary>
		private void ListsItemView_Bookmark_MouseClick(object sender, EventArgs e)
		{
			this.mParent.movePage(((NoteItemPanel)sender).NoteItem.StartPageOrderIndex);
			this.Close();
		}

		private void ListsItemView_Highlight_MouseClick(object sender, EventArgs e)
		{
			this.Close();
		}

		private void ListsItemView_Memo_MouseClick(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Resets each tab that is not the current mode to white with black text. The click
		/// handlers darken their own tab before calling this, so exactly the chosen tab stays dark.
		/// </summary>
		private void _setSelectionMenu()
		{
			if (this.m_emListsType != EM_ListsType.All)
			{
				this.ListsItemPanel2.Show();
				this.BtnNoteAllPanel.BackColor = Color.White;
				this.BtnNoteAll.ForeColor = Color.Black;
			}
			if (this.m_emListsType != EM_ListsType.BookMark)
			{
				this.ListsItemPanel2.Show();
				this.BtnNoteBookmarkPanel.BackColor = Color.White;
				this.BtnNoteBookmark.ForeColor = Color.Black;
			}
			if (this.m_emListsType != EM_ListsType.Highlight)
			{
				this.ListsItemPanel2.Show();
				this.BtnNoteHighlightPanel.BackColor = Color.White;
				this.BtnNoteHighlight.ForeColor = Color.Black;
			}
			if (this.m_emListsType != EM_ListsType.Memo)
			{
				this.ListsItemPanel2.Show();
				this.BtnNoteMemoPanel.BackColor = Color.White;
				this.BtnNoteMemo.ForeColor = Color.Black;
			}
		}

		private void btn_Close_MouseClick(object sender, MouseEventArgs e)
		{
			this.Close();
		}

		private void btn_Close_MouseLeave(object sender, EventArgs e)
		{
		}

		private void btn_Close_MouseEnter(object sender, EventArgs e)
		{
		}

		private void btn_Bookmark_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Takes the row that owns the trash icon and lowers its group's count; the title label is
		/// removed only when the count reaches zero. Example: counts [2, 1] and two deletions in
		/// group 0 give 1, then 0, and the label goes on the second. The row leaves the list before
		/// the parent deletes the note, and any exception in these steps is discarded.
		/// </summary>
		private void btn_Delete_MouseClick(object sender, MouseEventArgs e)
		{
			PictureBox deleteButton = (PictureBox)sender;
			try
			{
				NoteItemPanel noteItemPanel = (NoteItemPanel)deleteButton.Parent;
				int remaining = this.NcxTocTitleRefIndexList[noteItemPanel.NcxTocTitleRefIndex];
				remaining--;
				this.NcxTocTitleRefIndexList[noteItemPanel.NcxTocTitleRefIndex] = remaining;
				if (remaining == 0)
				{
					this.ListsItemPanel2.Controls.Remove(noteItemPanel.TocTitlePanel);
				}
				this.ListsItemPanel2.Controls.Remove(noteItemPanel);
				this.mParent.deleteNote(noteItemPanel.NoteItem);
			}
			catch (Exception)
			{
			}
		}

		private void CloseBtn_MouseClick(object sender, MouseEventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Order matters: the mode is set first so _setSelectionMenu leaves this tab dark while
		/// resetting the others, and the list is rebuilt last for the new filter.
		/// </summary>
		private void BtnNoteAll_MouseClick(object sender, MouseEventArgs e)
		{
			this.m_emListsType = EM_ListsType.All;
			this.BtnNoteAllPanel.BackColor = Color.FromArgb(88, 89, 91);
			this.BtnNoteAll.ForeColor = Color.White;
			this._setSelectionMenu();
			this._showLists_NoteAll();
		}

		/// <summary>
		/// Darkens the tab while hovered; the matching MouseLeave restores white only if this tab
		/// is not the current mode.
		/// </summary>
		private void BtnNoteAll_MouseEnter(object sender, EventArgs e)
		{
			this.BtnNoteAllPanel.BackColor = Color.FromArgb(88, 89, 91);
		}

		/// <summary>
		/// Keeps the selected tab dark after hover ends; other tabs go back to white.
		/// </summary>
		private void BtnNoteAll_MouseLeave(object sender, EventArgs e)
		{
			if (this.m_emListsType != EM_ListsType.All)
			{
				this.BtnNoteAllPanel.BackColor = Color.White;
			}
		}

		/// <summary>
		/// Same sequence as the All tab, for highlights.
		/// </summary>
		private void BtnNoteHighlight_MouseClick(object sender, MouseEventArgs e)
		{
			this.m_emListsType = EM_ListsType.Highlight;
			this.BtnNoteHighlightPanel.BackColor = Color.FromArgb(88, 89, 91);
			this.BtnNoteHighlight.ForeColor = Color.White;
			this._setSelectionMenu();
			this._showLists_Highlight();
		}

		private void BtnNoteHighlight_MouseEnter(object sender, EventArgs e)
		{
			this.BtnNoteHighlightPanel.BackColor = Color.FromArgb(88, 89, 91);
		}

		private void BtnNoteHighlight_MouseLeave(object sender, EventArgs e)
		{
			if (this.m_emListsType != EM_ListsType.Highlight)
			{
				this.BtnNoteHighlightPanel.BackColor = Color.White;
			}
		}

		/// <summary>
		/// Same sequence as the All tab, for memos.
		/// </summary>
		private void BtnNoteMemo_MouseClick(object sender, MouseEventArgs e)
		{
			this.m_emListsType = EM_ListsType.Memo;
			this.BtnNoteMemoPanel.BackColor = Color.FromArgb(88, 89, 91);
			this.BtnNoteMemo.ForeColor = Color.White;
			this._setSelectionMenu();
			this._showLists_Memo();
		}

		private void BtnNoteMemo_MouseEnter(object sender, EventArgs e)
		{
			this.BtnNoteMemoPanel.BackColor = Color.FromArgb(88, 89, 91);
		}

		private void BtnNoteMemo_MouseLeave(object sender, EventArgs e)
		{
			if (this.m_emListsType != EM_ListsType.Memo)
			{
				this.BtnNoteMemoPanel.BackColor = Color.White;
			}
		}

		/// <summary>
		/// Same sequence as the All tab, for bookmarks.
		/// </summary>
		private void BtnNoteBookmark_MouseClick(object sender, MouseEventArgs e)
		{
			this.m_emListsType = EM_ListsType.BookMark;
			this.BtnNoteBookmarkPanel.BackColor = Color.FromArgb(88, 89, 91);
			this.BtnNoteBookmark.ForeColor = Color.White;
			this._setSelectionMenu();
			this._showLists_BookMark();
		}

		private void BtnNoteBookmark_MouseEnter(object sender, EventArgs e)
		{
			this.BtnNoteBookmarkPanel.BackColor = Color.FromArgb(88, 89, 91);
		}

		private void BtnNoteBookmark_MouseLeave(object sender, EventArgs e)
		{
			if (this.m_emListsType != EM_ListsType.BookMark)
			{
				this.BtnNoteBookmarkPanel.BackColor = Color.White;
			}
		}

		/// <summary>
		/// InitializeComponent never assigns components, so it stays null and only base.Dispose
		/// does work here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the header with title and close icon, the four-tab strip of labels inside panels
		/// on a dark backing, a one-pixel gray divider, and the auto-scrolling flow panel for the
		/// rows. Load overrides several of these sizes at runtime, including the form and the flow
		/// panel.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ListsForm));
			this.label8 = new Label();
			this.CloseBtn = new PictureBox();
			this.panel4 = new Panel();
			this.panel1 = new Panel();
			this.BtnNoteBookmarkPanel = new Panel();
			this.BtnNoteBookmark = new Label();
			this.BtnNoteAllPanel = new Panel();
			this.BtnNoteAll = new Label();
			this.BtnNoteMemoPanel = new Panel();
			this.BtnNoteMemo = new Label();
			this.BtnNoteHighlightPanel = new Panel();
			this.BtnNoteHighlight = new Label();
			this.panel7 = new Panel();
			this.panel9 = new Panel();
			this.ListsItemPanel2 = new FlowLayoutPanel();
			this.ListsPanel = new TocListView();
			((ISupportInitialize)this.CloseBtn).BeginInit();
			this.panel4.SuspendLayout();
			this.panel1.SuspendLayout();
			this.BtnNoteBookmarkPanel.SuspendLayout();
			this.BtnNoteAllPanel.SuspendLayout();
			this.BtnNoteMemoPanel.SuspendLayout();
			this.BtnNoteHighlightPanel.SuspendLayout();
			this.panel9.SuspendLayout();
			base.SuspendLayout();
			this.label8.AutoSize = true;
			this.label8.Font = new Font("굴림", 12f, FontStyle.Bold, GraphicsUnit.Point, 129);
			this.label8.Location = new Point(15, 9);
			this.label8.Name = "label8";
			this.label8.Size = new Size(59, 16);
			this.label8.TabIndex = 37;
			this.label8.Text = "북노트";
			this.label8.TextAlign = ContentAlignment.MiddleCenter;
			this.CloseBtn.BackgroundImage = Resources.BI_Btn_Close_N;
			this.CloseBtn.Location = new Point(363, 9);
			this.CloseBtn.Name = "CloseBtn";
			this.CloseBtn.Size = new Size(17, 17);
			this.CloseBtn.TabIndex = 38;
			this.CloseBtn.TabStop = false;
			this.CloseBtn.MouseClick += new MouseEventHandler(this.CloseBtn_MouseClick);
			this.panel4.BackColor = Color.White;
			this.panel4.Controls.Add(this.label8);
			this.panel4.Controls.Add(this.CloseBtn);
			this.panel4.Location = new Point(1, 1);
			this.panel4.Name = "panel4";
			this.panel4.Size = new Size(387, 34);
			this.panel4.TabIndex = 39;
			this.panel1.BackColor = Color.FromArgb(88, 89, 91);
			this.panel1.Controls.Add(this.BtnNoteBookmarkPanel);
			this.panel1.Controls.Add(this.BtnNoteAllPanel);
			this.panel1.Controls.Add(this.BtnNoteMemoPanel);
			this.panel1.Controls.Add(this.BtnNoteHighlightPanel);
			this.panel1.Location = new Point(10, 8);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(365, 36);
			this.panel1.TabIndex = 40;
			this.BtnNoteBookmarkPanel.BackColor = Color.White;
			this.BtnNoteBookmarkPanel.Controls.Add(this.BtnNoteBookmark);
			this.BtnNoteBookmarkPanel.ForeColor = Color.Black;
			this.BtnNoteBookmarkPanel.Location = new Point(274, 1);
			this.BtnNoteBookmarkPanel.Name = "BtnNoteBookmarkPanel";
			this.BtnNoteBookmarkPanel.Size = new Size(90, 34);
			this.BtnNoteBookmarkPanel.TabIndex = 44;
			this.BtnNoteBookmark.BackColor = Color.Transparent;
			this.BtnNoteBookmark.Font = new Font("굴림", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 129);
			this.BtnNoteBookmark.ForeColor = Color.Black;
			this.BtnNoteBookmark.Location = new Point(0, 0);
			this.BtnNoteBookmark.Name = "BtnNoteBookmark";
			this.BtnNoteBookmark.Size = new Size(90, 34);
			this.BtnNoteBookmark.TabIndex = 37;
			this.BtnNoteBookmark.Text = "책갈피";
			this.BtnNoteBookmark.TextAlign = ContentAlignment.MiddleCenter;
			this.BtnNoteBookmark.MouseClick += new MouseEventHandler(this.BtnNoteBookmark_MouseClick);
			this.BtnNoteBookmark.MouseEnter += new EventHandler(this.BtnNoteBookmark_MouseEnter);
			this.BtnNoteBookmark.MouseLeave += new EventHandler(this.BtnNoteBookmark_MouseLeave);
			this.BtnNoteAllPanel.BackColor = Color.FromArgb(88, 89, 91);
			this.BtnNoteAllPanel.Controls.Add(this.BtnNoteAll);
			this.BtnNoteAllPanel.Location = new Point(1, 1);
			this.BtnNoteAllPanel.Name = "BtnNoteAllPanel";
			this.BtnNoteAllPanel.Size = new Size(90, 34);
			this.BtnNoteAllPanel.TabIndex = 41;
			this.BtnNoteAll.BackColor = Color.Transparent;
			this.BtnNoteAll.Font = new Font("굴림", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 129);
			this.BtnNoteAll.ForeColor = Color.White;
			this.BtnNoteAll.Location = new Point(0, 0);
			this.BtnNoteAll.Name = "BtnNoteAll";
			this.BtnNoteAll.Size = new Size(90, 34);
			this.BtnNoteAll.TabIndex = 37;
			this.BtnNoteAll.Text = "북노트";
			this.BtnNoteAll.TextAlign = ContentAlignment.MiddleCenter;
			this.BtnNoteAll.MouseClick += new MouseEventHandler(this.BtnNoteAll_MouseClick);
			this.BtnNoteAll.MouseEnter += new EventHandler(this.BtnNoteAll_MouseEnter);
			this.BtnNoteAll.MouseLeave += new EventHandler(this.BtnNoteAll_MouseLeave);
			this.BtnNoteMemoPanel.BackColor = Color.White;
			this.BtnNoteMemoPanel.Controls.Add(this.BtnNoteMemo);
			this.BtnNoteMemoPanel.ForeColor = Color.Black;
			this.BtnNoteMemoPanel.Location = new Point(183, 1);
			this.BtnNoteMemoPanel.Name = "BtnNoteMemoPanel";
			this.BtnNoteMemoPanel.Size = new Size(90, 34);
			this.BtnNoteMemoPanel.TabIndex = 44;
			this.BtnNoteMemo.BackColor = Color.Transparent;
			this.BtnNoteMemo.Font = new Font("굴림", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 129);
			this.BtnNoteMemo.ForeColor = Color.Black;
			this.BtnNoteMemo.Location = new Point(0, 0);
			this.BtnNoteMemo.Name = "BtnNoteMemo";
			this.BtnNoteMemo.Size = new Size(90, 34);
			this.BtnNoteMemo.TabIndex = 37;
			this.BtnNoteMemo.Text = "메모";
			this.BtnNoteMemo.TextAlign = ContentAlignment.MiddleCenter;
			this.BtnNoteMemo.MouseClick += new MouseEventHandler(this.BtnNoteMemo_MouseClick);
			this.BtnNoteMemo.MouseEnter += new EventHandler(this.BtnNoteMemo_MouseEnter);
			this.BtnNoteMemo.MouseLeave += new EventHandler(this.BtnNoteMemo_MouseLeave);
			this.BtnNoteHighlightPanel.BackColor = Color.White;
			this.BtnNoteHighlightPanel.Controls.Add(this.BtnNoteHighlight);
			this.BtnNoteHighlightPanel.ForeColor = Color.Black;
			this.BtnNoteHighlightPanel.Location = new Point(92, 1);
			this.BtnNoteHighlightPanel.Name = "BtnNoteHighlightPanel";
			this.BtnNoteHighlightPanel.Size = new Size(90, 34);
			this.BtnNoteHighlightPanel.TabIndex = 44;
			this.BtnNoteHighlight.BackColor = Color.Transparent;
			this.BtnNoteHighlight.Font = new Font("굴림", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 129);
			this.BtnNoteHighlight.ForeColor = Color.Black;
			this.BtnNoteHighlight.Location = new Point(0, 0);
			this.BtnNoteHighlight.Name = "BtnNoteHighlight";
			this.BtnNoteHighlight.Size = new Size(90, 34);
			this.BtnNoteHighlight.TabIndex = 37;
			this.BtnNoteHighlight.Text = "형광펜";
			this.BtnNoteHighlight.TextAlign = ContentAlignment.MiddleCenter;
			this.BtnNoteHighlight.MouseClick += new MouseEventHandler(this.BtnNoteHighlight_MouseClick);
			this.BtnNoteHighlight.MouseEnter += new EventHandler(this.BtnNoteHighlight_MouseEnter);
			this.BtnNoteHighlight.MouseLeave += new EventHandler(this.BtnNoteHighlight_MouseLeave);
			this.panel7.BackColor = Color.FromArgb(112, 112, 112);
			this.panel7.Location = new Point(0, 34);
			this.panel7.Margin = new Padding(0);
			this.panel7.Name = "panel7";
			this.panel7.Size = new Size(388, 1);
			this.panel7.TabIndex = 41;
			this.panel9.BackColor = Color.White;
			this.panel9.Controls.Add(this.panel1);
			this.panel9.Location = new Point(1, 35);
			this.panel9.Name = "panel9";
			this.panel9.Size = new Size(387, 56);
			this.panel9.TabIndex = 40;
			this.ListsItemPanel2.AutoScroll = true;
			this.ListsItemPanel2.BackColor = Color.White;
			this.ListsItemPanel2.Location = new Point(1, 90);
			this.ListsItemPanel2.Name = "ListsItemPanel2";
			this.ListsItemPanel2.Size = new Size(392, 154);
			this.ListsItemPanel2.TabIndex = 5;
			this.ListsPanel.BackColor = Color.FromArgb(229, 229, 219);
			this.ListsPanel.BorderStyle = BorderStyle.FixedSingle;
			this.ListsPanel.Location = new Point(482, 90);
			this.ListsPanel.Margin = new Padding(0);
			this.ListsPanel.Name = "ListsPanel";
			this.ListsPanel.Size = new Size(392, 328);
			this.ListsPanel.TabIndex = 34;
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.FromArgb(112, 112, 112);
			base.ClientSize = new Size(1006, 675);
			base.Controls.Add(this.ListsItemPanel2);
			base.Controls.Add(this.panel9);
			base.Controls.Add(this.panel7);
			base.Controls.Add(this.panel4);
			base.Controls.Add(this.ListsPanel);
			this.FormBorderStyle = FormBorderStyle.None;
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.Name = "ListsForm";
			this.Text = "ListsForm";
			base.Load += new EventHandler(this.ListsForm_Load);
			((ISupportInitialize)this.CloseBtn).EndInit();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.BtnNoteBookmarkPanel.ResumeLayout(false);
			this.BtnNoteAllPanel.ResumeLayout(false);
			this.BtnNoteMemoPanel.ResumeLayout(false);
			this.BtnNoteHighlightPanel.ResumeLayout(false);
			this.panel9.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Current filter; decides which tab stays dark on MouseLeave and in _setSelectionMenu.
		/// </summary>
		private EM_ListsType m_emListsType;

		/// <summary>
		/// Source of the notes that every builder reads and sorts.
		/// </summary>
		private Book m_BookItem;

		/// <summary>
		/// Receives page moves and note deletions from this form.
		/// </summary>
		private EpubViewerForm mParent;

		/// <summary>
		/// Parent rectangle, captured by the constructor and used only to centre the form in Load.
		/// </summary>
		private int mParentX;

		private int mParentY;

		private int mParentW;

		private int mParentH;

		/// <summary>
		/// Row count per title group, indexed by group number in display order. Each builder
		/// rebuilds it, and the delete handler decrements it to decide when a title label should
		/// disappear.
		/// </summary>
		private List<int> NcxTocTitleRefIndexList = new List<int>();

		private IContainer components;

		private Label label8;

		private PictureBox CloseBtn;

		private Panel panel4;

		private Panel panel1;

		private Panel BtnNoteBookmarkPanel;

		private Label BtnNoteBookmark;

		private Panel BtnNoteAllPanel;

		private Label BtnNoteAll;

		private Panel BtnNoteMemoPanel;

		private Label BtnNoteMemo;

		private Panel BtnNoteHighlightPanel;

		private Label BtnNoteHighlight;

		/// <summary>
		/// Flow container that holds the title labels and note rows; Clear on it at the start of
		/// each builder removes the previous list.
		/// </summary>
		private FlowLayoutPanel ListsItemPanel2;

		private TocListView ListsPanel;

		private Panel panel7;

		private Panel panel9;
	}
}
