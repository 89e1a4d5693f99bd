/*
 * Displays one recent project as a panel. Init fills in the title, the formatted word count and
 * the local created and modified dates from an AtomicFile, then starts a timer that asks the book
 * service each tick whether the project is locked, showing or hiding the lock icon to match.
 * Clicking the title, clicking the image or choosing the open menu item all go through OpenBook,
 * which passes the file to the owning ProjectsForm. The menu can also show the project folder in
 * the shell or ask the form to remove this panel from the recent list. Init must run before any
 * handler, because they all read _item and Owner.
 */
using AtomicBiz;
using AtomicScribbler.Forms;
using Core.Common;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using AtomicService.Interface;

namespace AtomicScribbler.Controls
{
    public partial class BookPanel : DevExpress.XtraEditors.XtraUserControl
    {
        IBookService _bookService;
        AtomicFile _item;
        /// <summary>
        /// Only ever used after a cast to ProjectsForm; any other object makes the cast yield null,
        /// so the open and remove paths throw, and their handlers log the exception.
        /// </summary>
        object Owner;
        /// <summary>
        /// Holds the last lock state. OpenBook also sets it, so repeated clicks before the next
        /// timer tick open the project only once.
        /// </summary>
        bool _locked;

        public BookPanel(IBookService bookService)
        {
            InitializeComponent();
            _bookService = bookService;

            barManager1.HighlightedLinkChanged += Manager_HighlightedLinkChanged;
            // Matches the image background to the panel's designer color; Init repeats this after
            // it recolors the panel.
            bookImage.BackColor = panel.BackColor;
        }
        /// <summary>
        /// Initialize the book panel properties.
        /// </summary>
        /// <param name="item"></param>
        public void Init(AtomicFile item, Color color, Object owner)
        {
            try
            {
                Owner = owner;
                _item = item;

                // set book properties
                panel.BackColor = color;
                bookImage.BackColor = panel.BackColor;
                string bookTitle = item.Name;
                // Only the first character is checked, so "<Draft>" is shown as "<<Draft>". Null
                // or empty titles skip this step.
                if(!string.IsNullOrEmpty(bookTitle) && bookTitle[0] == '<')
                {
                    bookTitle = "<" + bookTitle;  // workaround for devExpress broken hyperlink
                }
                bookName.Text = bookTitle;
                // n0 groups thousands with no decimals, so 12345 shows as "Word Count: 12,345" in
                // an en-US culture.
                wordCount.Text = string.Format("Word Count: {0:n0}", item.WordCount.ToIntDefault(0));
                long age = item.ModifiedDate;

                // get modified date properties
                string modified = string.Empty;
                // A stored value of zero is treated as no date, so the label reads just "Modified:
                // ".
                if (age != 0)
                {
                    // get a local time version of the modified date
                    modified = DateHelper.ConvertToLocalString(DateHelper.ConvertLongDateToDateTime(age), false);
                }

                // Reuses age for the created date, which goes through the same zero check and
                // conversion.
                age = item.CreatedDate;
                string created = string.Empty;
                if (age != 0)
                {
                    // get a local time version of the created date
                    created = DateHelper.ConvertToLocalString(DateHelper.ConvertLongDateToDateTime(age), false);
                }
                modifiedDate.Text = string.Format("Modified: {0}", modified);
                createdDate.Text = string.Format("Created: {0}", created);

                // Checks once right away so the icon is correct before the first timer tick, which
                // comes one second later.
                UpdateLockIcon();

                // start timer for lock icon update
                timer1.Enabled = true;
            }
            catch (Exception ex)
            {
                // If anything above throws, the timer is never enabled and the lock icon stays as
                // the last check left it.
                Logger.LogException(ex, true);
            }
        }
        /// <summary>
        /// Check if the project is locked.
        /// </summary>
        void UpdateLockIcon()
        {
            // Overwrites the flag set by OpenBook, so the next tick clears it if the service does
            // not report the book as locked.
            _locked = _bookService.IsBookLocked(_item.Folder, false);
            lockIcon.Visible = _locked;            
        }

        /// <summary>
        /// When done using a toolbar button/label, reset its back color
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Manager_HighlightedLinkChanged(object sender, DevExpress.XtraBars.HighlightedLinkChangedEventArgs e)
        {
            try
            {
                // Only static menu items are recolored: the newly highlighted one turns gray and
                // the previous one goes back to its default through Color.Empty.
                if (e.Link is DevExpress.XtraBars.BarStaticItemLink)
                {
                    DevExpress.XtraBars.BarStaticItemLink item = e.Link as DevExpress.XtraBars.BarStaticItemLink;
                    item.Item.ItemInMenuAppearance.Normal.BackColor = Color.FromArgb(153, 156, 174);
                }
                if (e.PrevLink is DevExpress.XtraBars.BarStaticItemLink)
                {
                    DevExpress.XtraBars.BarStaticItemLink item = e.PrevLink as DevExpress.XtraBars.BarStaticItemLink;
                    item.Item.ItemInMenuAppearance.Normal.BackColor = Color.Empty;
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }
        /// <summary>
        /// Open the selected project.
        /// </summary>
        void OpenBook()
        {
            // The icon is shown and the flag is set before the form is asked to open the project,
            // so a second click made while it opens is ignored.
            if (!_locked)
            {
                _locked = true;
                ProjectsForm form = Owner as ProjectsForm;
                lockIcon.Visible = true;
                form.OpenProject(_item);
            }
        }
        /// <summary>
        /// Open the selected project.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void bookOpen(object sender, EventArgs e)
        {
            try
            {
                OpenBook();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }
        /// <summary>
        /// Handle selections from the drop down menus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void openProjectClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                OpenBook();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }
        /// <summary>
        /// Handle selections from the drop down menus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void goToFolderClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // If the folder no longer exists, nothing happens. Otherwise the shell opens the
                // path as a folder window. Mono's shell execute does not reach xdg-open, so on Unix
                // xdg-open is started itself.
                if (Directory.Exists(_item.Folder))
                {
                    if (Environment.OSVersion.Platform == PlatformID.Unix)
                        Process.Start("xdg-open", $"\"{_item.Folder}\"");
                    else
                        Process.Start(_item.Folder);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }
        /// <summary>
        /// Handle selections from the drop down menus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void removeFromListClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                ProjectsForm form = Owner as ProjectsForm;
                // Passes this panel so the form can remove it along with the file.
                form.RemoveFromRecentList(_item, this);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }
        /// <summary>
        /// Open the selected project.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void iconClick(object sender, EventArgs e)
        {
            try
            {
                OpenBook();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }
        /// <summary>
        /// Check if project is locked every second.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void checkLockFile(object sender, EventArgs e)
        {
            try
            {
                // Runs on each tick of the one-second UI timer and keeps the icon in step with
                // lock changes made elsewhere.
                UpdateLockIcon();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }
        /// <summary>
        /// Return the atomic file associated with the control.
        /// </summary>
        /// <returns></returns>
        public AtomicFile GetAssociatedAtomicFile()
        {
            // Lets the owner find which project a given panel shows; it is null until Init runs.
            return _item;
        }
    }
}
