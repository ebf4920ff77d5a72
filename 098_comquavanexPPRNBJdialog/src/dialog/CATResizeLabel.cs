/*
 * A dialog label with an optional title and an optional image, shown within a maximum width and
 * height, plus a tooltip, a heading level and a link flag. initFromXML reads the level and the
 * hasText and hasImage flags, and it fills the title and image from NLS resources only while they
 * are still null. setTitle and setImage send a refresh notification only when the value really
 * changes. When a link is clicked, _internalNavigate adds the shared Navigate notification to the
 * caller's list.
 */
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBJdialog.dialog
{
    public class CATResizeLabel : CATDialog
    {
        private int _level;
        private string _title;
        private bool _hasTitle;
        private string _image;
        private bool _hasImage;
        private string _tooltip;
        private int _maxWidth;
        private int _maxHeight;
        private bool _hasLink;

        /// <summary>
        /// Static, so every label returns this same notification object from
        /// getNavigateNotification.
        /// </summary>
        public static CATNotification _navigate = new CATNotification("Navigate");

        public CATResizeLabel(CATDialog iDialog, string iName)
            : this(iDialog, iName, 0)
        {
        }

        public CATResizeLabel(CATDialog iDialog, string iName, int iLevel)
            : base(iDialog, iName)
        {
            // All fields are reset to defaults first, then the level is overwritten from iLevel.
            _level = 0;
            _title = null;
            _hasTitle = false;
            _image = null;
            _hasImage = false;
            _tooltip = null;
            // Default bounds of 130 by 110, which the HTML renderer passes to resizeImage.
            _maxWidth = 130;
            _maxHeight = 110;
            _hasLink = false;

            _level = iLevel;
            // The tooltip comes from the NLS key "Tooltip", with an empty string given as the
            // fallback.
            _tooltip = getNLS("Tooltip", "");
        }

        public virtual int getMaxWidth()
        {
            return _maxWidth;
        }

        public virtual void setMaxWidth(int iMax)
        {
            _maxWidth = iMax;
        }

        public virtual int getMaxHeight()
        {
            return _maxHeight;
        }

        public virtual void setMaxHeight(int iMax)
        {
            _maxHeight = iMax;
        }

        public virtual string getImage()
        {
            return _image;
        }

        public virtual int getLevel()
        {
            return _level;
        }

        public virtual void setLevel(int iLevel)
        {
            _level = iLevel;
        }

        public virtual string getTitle()
        {
            return _title;
        }

        public virtual void initFromXML(CATXMLNode iNode)
        {
            // A missing Level attribute parses as 0. A non-numeric value makes parseInt throw.
            _level = java.lang.Integer.parseInt(iNode.getAttr("Level", "0"));

            // The title is on by default, because a missing attribute reads as "true". Any value
            // other than "true", in any case, turns it off.
            _hasTitle = (iNode.getAttr("hasText", "true").ToLower() == "true");

            if (_hasTitle)
            {
                // A title already given through setTitle is kept. Otherwise the NLS key "Title" is
                // used, with the widget name as fallback.
                if (_title == null)
                    _title = getNLS("Title", getName());
            }
            else
                _title = "";

            // The image is off by default, unlike the title.
            _hasImage = (iNode.getAttr("hasImage", "false").ToLower() == "true");

            if (_hasImage)
            {
                if (_image == null)
                    _image = getNLS("Image", getName());
            }
            else
                _image = "";
        }

        public virtual bool hasTitle()
        {
            return _hasTitle;
        }

        public virtual bool hasImage()
        {
            return _hasImage;
        }

        /// <summary>
        /// A null argument clears the image and notifies only if an image was on. A non-null value
        /// that differs from the current one turns the image on and notifies.
        /// </summary>
        public virtual void setImage(string iImage)
        {
            if (iImage == null)
            {
                if (!_hasImage)
                    return;

                _hasImage = false;
                _image = null;
                sendNotification(CATPrivate._refreshImage);
            }
            else if (_image == null || string.CompareOrdinal(iImage, _image) != 0)
            {
                _image = iImage;
                _hasImage = true;
                sendNotification(CATPrivate._refreshImage);
            }
        }

        /// <summary>
        /// Same rules as setImage, applied to the title and the refresh-title notification.
        /// </summary>
        public virtual void setTitle(string iTitle)
        {
            if (iTitle == null)
            {
                if (!_hasTitle)
                    return;

                _hasTitle = false;
                _title = null;
                sendNotification(CATPrivate._refreshTitle);
            }
            else if (_title == null || string.CompareOrdinal(iTitle, _title) != 0)
            {
                _hasTitle = true;
                _title = iTitle;
                sendNotification(CATPrivate._refreshTitle);
            }
        }

        public virtual string getTooltip()
        {
            return _tooltip;
        }

        public virtual void setTooltip(string iTooltip)
        {
            _tooltip = iTooltip;
        }

        /// <summary>
        /// Four strings, in this order: the level as decimal text, then title, image and tooltip.
        /// The flags, the size bounds and the link state are not saved.
        /// </summary>
        public virtual object saveState()
        {
            string[] result = new string[4];
            result[0] = "" + _level;
            result[1] = _title;
            result[2] = _image;
            result[3] = _tooltip;
            return result;
        }

        public override string getExtensionClass(string iClass, string iExtension)
        {
            // iClass is ignored. For example, iExtension "html" gives
            // "com.quavanex.PPRNBJdialog.dialog.html.CATResizeLabel_html".
            return "com.quavanex.PPRNBJdialog.dialog." + iExtension + ".CATResizeLabel_" + iExtension;
        }

        public virtual bool hasLink()
        {
            return _hasLink;
        }

        public virtual void setLink(bool link)
        {
            _hasLink = link;
        }

        public virtual CATNotification getNavigateNotification()
        {
            return _navigate;
        }

        /// <summary>
        /// A null list is allowed and nothing is queued. The result is always true.
        /// </summary>
        public virtual bool _internalNavigate(CATNotificationList iNotifications)
        {
            if (iNotifications != null)
                iNotifications.add(this, getNavigateNotification());
            return true;
        }
    }
}
