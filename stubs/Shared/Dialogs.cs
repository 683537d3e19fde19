// Stand-in for the maker's cross-platform UI framework (namespace Shared): Alert, Dialog, Loading and
// Tip, kept as views on Application.MainPage (or the view a Tip is shown on) so a host can see and tap them.
using System;
using System.Threading.Tasks;

namespace Shared
{
    /// <summary>A message box: title, message and an OK button; tapping the button closes it.</summary>
    public class Alert : FrameLayout
    {
        /// <summary>Raised with true when the OK button is tapped.</summary>
        public Action<bool> ResultEventHandler;

        public Alert(string title, string message, string okText)
        {
            AddChidren(new Button { Text = title, Height = 120 });
            AddChidren(new Button { Text = message, Y = 120, Height = 240 });
            var btnOk = new Button { Text = okText, Y = 360, Height = 120 };
            btnOk.MouseUpEventHandler += (sender, e) =>
            {
                RemoveFromParent();
                ResultEventHandler?.Invoke(true);
            };
            AddChidren(btnOk);
        }

        public void Show()
        {
            Application.MainPage.AddChidren(this);
        }
    }

    /// <summary>A full-screen layer on MainPage that the caller fills.</summary>
    public class Dialog : FrameLayout
    {
        public void Show()
        {
            Application.MainPage.AddChidren(this);
        }

        public void Close()
        {
            RemoveFromParent();
        }
    }

    /// <summary>The busy indicator (a view on MainPage, hidden until started).</summary>
    public class Loading : FrameLayout
    {
        public string Text { get; set; }
        /// <summary>Whether it is showing.</summary>
        public bool CurStatus { get; private set; }

        public Loading()
        {
            Visible = false;
        }

        public void Start(string text = "")
        {
            Text = text;
            CurStatus = true;
            Visible = true;
        }

        public void Hide()
        {
            CurStatus = false;
            Visible = false;
        }
    }

    /// <summary>A short note shown on a view for CloseTime seconds.</summary>
    public class Tip : Button
    {
        public int MaxWidth { get; set; }
        public AMPopTipDirection Direction { get; set; }
        public int CloseTime { get; set; }

        public void Show(View view)
        {
            (view as ViewGroup ?? view?.Parent ?? Application.MainPage).AddChidren(this);
            Task.Delay(CloseTime * 1000).ContinueWith(t => Application.RunOnMainThread(RemoveFromParent));
        }
    }
}

namespace Shared
{
    /// <summary>The map picker: a view on MainPage centred on the given point; its save button returns that point.</summary>
    public class GDMapKit : FrameLayout
    {
        GDMapKit(Action<double, double, int, string> action, string title, string saveText, double latitude, double longitude, int radius)
        {
            AddChidren(new Button { Text = title, Height = 120 });
            var btnSave = new Button { Text = saveText, Y = 1800, Height = 120 };
            btnSave.MouseUpEventHandler += (sender, e) =>
            {
                RemoveFromParent();
                action?.Invoke(latitude, longitude, radius, string.Empty);
            };
            AddChidren(btnSave);
        }

        public static void Show(Action<double, double, int, string> action, string title, string saveText, bool showRadius, double latitude, double longitude, int radius)
        {
            Application.MainPage.AddChidren(new GDMapKit(action, title, saveText, latitude, longitude, radius));
        }
    }

    /// <summary>The phone's contacts: the stand-in's phone has none, so nothing is picked.</summary>
    public static class Contacts
    {
        /// <summary>Raised with (name, number) of the picked contact.</summary>
        public static Action<string, string> ContactAction;

        public static void Open()
        {
        }
    }
}
