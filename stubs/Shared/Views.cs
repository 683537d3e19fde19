// Stand-in for the maker's cross-platform UI framework (namespace Shared): the view tree, headless.
// Views keep their properties and children; nothing is drawn. A host raises taps (View.Tap), long presses
// (View.LongPress), drawn gestures (GestureLockView.Draw) and the left drawer (UIDrawerLayout.OpenLeftMenu).
using System;
using System.Collections.Generic;

namespace Shared
{
    /// <summary>A view: position, size, look and the touch handlers the host raises.</summary>
    public class View
    {
        public int X { get; set; }
        public int Y { get; set; }
        int? width, height;
        /// <summary>Until set (or when set below 0, as MatchParent), a view fills its parent.</summary>
        public int Width
        {
            get { return width >= 0 ? width.Value : Parent?.Width ?? 0; }
            set { width = value; }
        }
        public int Height
        {
            get { return height >= 0 ? height.Value : Parent?.Height ?? 0; }
            set { height = value; }
        }
        public int Right => X + Width;
        public int Bottom => Y + Height;
        public virtual uint BackgroundColor { get; set; }
        public virtual string BackgroundImagePath { get; set; }
        public virtual bool Visible { get; set; } = true;
        public virtual bool Enable { get; set; } = true;
        public object Tag { get; set; }
        public string Name { get; set; }
        public uint Radius { get; set; }
        public uint BorderColor { get; set; }
        public uint BorderWidth { get; set; }
        public float Alpha { get; set; } = 1;

        Gravity gravity;
        /// <summary>Places the view in its parent (applied when set and when added).</summary>
        public Gravity Gravity
        {
            get { return gravity; }
            set { gravity = value; ApplyGravity(); }
        }

        public ViewGroup Parent { get; internal set; }

        public EventHandler<MouseEventArgs> MouseDownEventHandler;
        public EventHandler<MouseEventArgs> MouseUpEventHandler;
        public EventHandler<MouseEventArgs> MouseMoveEventHandler;
        public EventHandler<MouseEventArgs> MouseLongEventHandler;

        internal void ApplyGravity()
        {
            if (Parent == null)
                return;
            if ((gravity & Gravity.CenterHorizontal) == Gravity.CenterHorizontal)
                X = (Parent.Width - Width) / 2;
            else if ((gravity & Gravity.Right) != 0)
                X = Parent.Width - Width;
            else if ((gravity & Gravity.Left) != 0)
                X = 0;
            if ((gravity & Gravity.CenterVertical) == Gravity.CenterVertical)
                Y = (Parent.Height - Height) / 2;
            else if ((gravity & Gravity.Bottom) != 0)
                Y = Parent.Height - Height;
            else if ((gravity & Gravity.Top) != 0)
                Y = 0;
        }

        /// <summary>Takes the view out of its parent.</summary>
        public virtual void RemoveFromParent()
        {
            Parent?.Remove(this);
        }

        Dictionary<string, object> tags;

        /// <summary>Keeps a value under a key.</summary>
        public void AddTag(string key, object value)
        {
            (tags ??= new Dictionary<string, object>())[key] = value;
        }

        public object GetTagByKey(string key)
        {
            return tags != null && tags.TryGetValue(key, out var value) ? value : null;
        }

        /// <summary>Moves the view to the top of its parent's children.</summary>
        public void BringToFront()
        {
            Parent?.MoveToEnd(this);
        }

        public void SetViewShadow(bool show, int radius)
        {
        }

        public void SetCornerWithSameRadius(float radius, int corners)
        {
            Radius = (uint)radius;
        }

        /// <summary>Host hook: a tap on this view raises MouseDownEventHandler, then MouseUpEventHandler (a disabled view takes no tap).</summary>
        public void Tap()
        {
            if (!Enable)
                return;
            var e = new MouseEventArgs { X = Width / 2f, Y = Height / 2f };
            MouseDownEventHandler?.Invoke(this, e);
            MouseUpEventHandler?.Invoke(this, e);
        }

        /// <summary>Host hook: a finger held on this view raises MouseLongEventHandler (a disabled view takes none).</summary>
        public void LongPress()
        {
            if (Enable)
                MouseLongEventHandler?.Invoke(this, new MouseEventArgs { X = Width / 2f, Y = Height / 2f });
        }
    }

    /// <summary>A view holding children.</summary>
    public class ViewGroup : View
    {
        readonly List<View> children = new List<View>();

        public int ChildrenCount => children.Count;

        public virtual void AddChidren(View view)
        {
            if (view == null)
                return;
            view.Parent?.Remove(view);
            children.Add(view);
            view.Parent = this;
            view.ApplyGravity();
        }

        /// <summary>The child at index, or null.</summary>
        public View GetChildren(int index)
        {
            return index >= 0 && index < children.Count ? children[index] : null;
        }

        internal void MoveToEnd(View view)
        {
            if (children.Remove(view))
                children.Add(view);
        }

        internal virtual void Remove(View view)
        {
            if (children.Remove(view))
            {
                view.Parent = null;
                // As on Android: an input that has the focus loses it when it (or a view holding it) is taken out.
                ClearFocus(view);
            }
        }

        static void ClearFocus(View view)
        {
            if (view is EditText edit)
                edit.Foucs = false;
            else if (view is ViewGroup group)
                foreach (var child in new List<View>(group.children))
                    ClearFocus(child);
        }

        public void RemoveAt(int index)
        {
            var view = GetChildren(index);
            if (view != null)
                view.RemoveFromParent();
        }

        /// <summary>Removes the children whose Tag is tag.</summary>
        public void RemoveViewByTag(object tag)
        {
            for (int i = children.Count - 1; i >= 0; i--)
            {
                if (i < children.Count && Equals(children[i].Tag, tag))
                    children[i].RemoveFromParent();
            }
        }

        public virtual void RemoveAll()
        {
            for (int i = children.Count - 1; i >= 0; i--)
            {
                if (i < children.Count)
                    children[i].RemoveFromParent();
            }
        }
    }

    public class FrameLayout : ViewGroup
    {
    }

    /// <summary>A view showing text or an image; raises its handlers when tapped.</summary>
    public class Button : View
    {
        int textID;
        public virtual string Text { get; set; }
        /// <summary>Sets Text from the language file.</summary>
        public int TextID
        {
            get { return textID; }
            set { textID = value; Text = Language.StringByID(value); }
        }
        public uint TextColor { get; set; }
        public uint SelectedTextColor { get; set; }
        public uint SelectedBackgroundColor { get; set; }
        public float TextSize { get; set; }
        public bool IsBold { get; set; }
        public bool IsMoreLines { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public string UnSelectedImagePath { get; set; }
        public string SelectedImagePath { get; set; }
        public byte[] ImageBytes { get; set; }
        public virtual bool IsSelected { get; set; }

        /// <summary>The width the text takes (about 3 pixels a point a character).</summary>
        public int GetTextWidth()
        {
            return (int)((Text ?? string.Empty).Length * TextSize * 3);
        }
    }

    public class TextView : Button
    {
    }

    /// <summary>A text input; the host types into it with SetTextByUser.</summary>
    public class EditText : View
    {
        string text = string.Empty;
        int textID;
        public string Text
        {
            get { return text; }
            set
            {
                var old = text;
                text = value ?? string.Empty;
                if (old != text)
                    TextChangeEventHandler?.Invoke(this, text);
            }
        }
        public int TextID
        {
            get { return textID; }
            set { textID = value; Text = Language.StringByID(value); }
        }
        public uint TextColor { get; set; }
        public float TextSize { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public string PlaceholderText { get; set; }
        public uint PlaceholderTextColor { get; set; }
        public bool SecureTextEntry { get; set; }
        public bool IsNumberKeyboardType { get; set; }

        public Action<View, string> TextChangeEventHandler;
        public EventHandler<FocusEventArgs> FoucsChanged;
        public Action<View> EditorEnterAction;
        /// <summary>Raised with the key's name (e.g. "Del").</summary>
        public Action<View, string> KeyEventAction;

        bool focus;
        /// <summary>Whether the input has the focus; a change raises FoucsChanged.</summary>
        public bool Foucs
        {
            get { return focus; }
            set
            {
                if (focus == value)
                    return;
                focus = value;
                FoucsChanged?.Invoke(this, new FocusEventArgs { Focus = value });
            }
        }

        public void SetSelectionEnd()
        {
        }

        public void HideSoftInput()
        {
        }
    }

    /// <summary>A multi-line text input.</summary>
    public class EditTextView : EditText
    {
        public void InitIosPlaceholderUILabelWithHeight(int height)
        {
        }
    }

    /// <summary>A web page (the address is kept, nothing is loaded).</summary>
    public class WebView : View
    {
        public string Url { get; private set; }

        public void LoadRequest(string url)
        {
            Url = url;
        }
    }

    /// <summary>A colour wheel; ColorChaged gives the touched colour as R, G, B bytes.</summary>
    public class ColorPicker : View
    {
        public string ColorImagePath { get; set; }
        public Action<View, byte[]> ColorChaged;
    }

    /// <summary>A 3x3 gesture lock; OnLockVerifyEvent gives the drawn points and their count.</summary>
    public class GestureLockView : View
    {
        public Action<string, int> OnLockVerifyEvent;

        public void showCorrectStatus(bool correct)
        {
        }

        /// <summary>Host hook: a finger drawn through the points (1 to 9, row by row) raises OnLockVerifyEvent with them and their count.</summary>
        public void Draw(string points)
        {
            OnLockVerifyEvent?.Invoke(points, points.Length);
        }
    }

    public class ImageView : View
    {
        public string ImagePath { get; set; }
        public byte[] ImageBytes { get; set; }
    }

    public class VerticalScrolViewLayout : ViewGroup
    {
        public bool ScrollEnabled { get; set; } = true;
        public bool VerticalScrollBarEnabled { get; set; } = true;
    }

    public class HorizontalScrolViewLayout : ViewGroup
    {
        public void ScrollToViewIndex(int index)
        {
        }
    }

    /// <summary>A list that the user pulls down to refresh.</summary>
    public class VerticalRefreshLayout : ViewGroup
    {
        public bool VerticalScrollBarEnabled { get; set; } = true;
        public Action BeginHeaderRefreshingAction;

        /// <summary>Starts a refresh as a pull would.</summary>
        public void BeginHeaderRefreshing()
        {
            BeginHeaderRefreshingAction?.Invoke();
        }

        public void EndHeaderRefreshing()
        {
        }
    }

    /// <summary>A list row; its left and right menu views show on a swipe. They are kept apart from the children (RemoveAll keeps them).</summary>
    public class RowLayout : ViewGroup
    {
        readonly List<View> menuViews = new List<View>();
        public uint LineColor { get; set; }
        public int SubViewWidth { get; set; }
        public bool IsUseSameSubViewWidth { get; set; } = true;
        public Action OpenMenuAction;

        /// <summary>Host hook: the left menu views, then the right ones.</summary>
        public IReadOnlyList<View> MenuViews => menuViews;

        public void AddLeftView(View view)
        {
            AddMenuView(view);
        }

        public void AddRightView(View view)
        {
            AddMenuView(view);
        }

        void AddMenuView(View view)
        {
            view.Parent?.Remove(view);
            menuViews.Add(view);
            view.Parent = this;
        }

        internal override void Remove(View view)
        {
            if (menuViews.Remove(view))
                view.Parent = null;
            else
                base.Remove(view);
        }

        public void HideMenu()
        {
        }
    }

    /// <summary>Pages side by side; PageIndex is the one shown.</summary>
    public class PageLayout : ViewGroup
    {
        int pageIndex;
        public bool ScrollEnabled { get; set; } = true;
        public bool IsShowPoint { get; set; } = true;
        /// <summary>Raised with the new index when the shown page changes.</summary>
        public Action<PageLayout, int> PageChange;

        /// <summary>The shown page; after pages are removed it is at most the last one.</summary>
        public int PageIndex
        {
            get { return Math.Max(0, Math.Min(pageIndex, ChildrenCount - 1)); }
            set
            {
                if (PageIndex == value && pageIndex == value)
                    return;
                pageIndex = value;
                PageChange?.Invoke(this, value);
            }
        }
    }

    /// <summary>A carousel of pages; setting another PageIndex scrolls to it.</summary>
    public class HorizontalPages : ViewGroup
    {
        int pageIndex;
        /// <summary>The margins around the cards.</summary>
        public int TCBJ { get; set; }
        public int JMBJ { get; set; }
        public Action StartScrollAction;
        public Action EndScrollAction;

        public int PageIndex
        {
            get { return pageIndex; }
            set
            {
                if (pageIndex == value)
                    return;
                StartScrollAction?.Invoke();
                pageIndex = value;
                EndScrollAction?.Invoke();
            }
        }

        public void SetLeftAndRightImageView(ImageView left, ImageView right)
        {
        }
    }

    /// <summary>A page with a side drawer, shown over the page while open.</summary>
    public class UIDrawerLayout : ViewGroup
    {
        /// <summary>While true, the drawer can't be swiped open.</summary>
        public bool IsDrawerLockMode { get; set; }
        /// <summary>The drawer's content (kept apart from the children; its parent is the layout).</summary>
        public View LeftView { get; private set; }
        /// <summary>Host hook: whether the drawer is open.</summary>
        public bool IsLeftMenuOpen { get; private set; }

        public void AddLeftView(View view)
        {
            LeftView = view;
            view.Parent = this;
        }

        /// <summary>Host hook: a swipe in from the left edge opens the drawer, unless it is locked; true when it is open.</summary>
        public bool OpenLeftMenu()
        {
            IsLeftMenuOpen = IsLeftMenuOpen || (!IsDrawerLockMode && LeftView != null);
            return IsLeftMenuOpen;
        }

        public void CloseLeftMenu()
        {
            IsLeftMenuOpen = false;
        }
    }
}
