// Stand-in phone (not the app): does what a phone does to run the app and no more. It sets up
// Xamarin.Forms, registers the app's real services and the device/SDK stand-ins, creates App, raises the
// life cycle, shows pages, plays the web view renderer and carries out the user's typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Framework.Controls;
using Framework.Manager;
using Framework.Services;
using TELREVO;
using TELREVO.Config;
using TELREVO.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PhoneHost
{
    public class PhoneOptions
    {
        public string Platform = Device.Android;
        public double ScreenWidth = 375;
        public double ScreenHeight = 667;
        public string Version = "1.0.0";
        public string DataFolder = "phone-data";
        public string PhotosFolder;

        /// <summary>Where the app's back end and the WeChat APIs are; null keeps the app's own addresses.</summary>
        public string ServerURL, WeChatAPIURL, WeChatPayURL;

        /// <summary>The private half of the key pair the back end encrypts pay data with; null keeps the app's own.</summary>
        public string RSAPrivateKeyXml;

        /// <summary>Start options of the stand-in servers.</summary>
        public string LatestVersion;
        public bool ForceUpdate;
        public int Port;

        public static PhoneOptions Parse(string[] args)
        {
            var options = new PhoneOptions();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string value = args[i + 1];
                switch (args[i])
                {
                    case "--platform":
                        if (value != Device.Android && value != Device.iOS)
                            throw new ArgumentException("--platform is Android or iOS");
                        options.Platform = value;
                        break;
                    case "--screen":
                        string[] size = value.Split('x');
                        options.ScreenWidth = double.Parse(size[0], CultureInfo.InvariantCulture);
                        options.ScreenHeight = double.Parse(size[1], CultureInfo.InvariantCulture);
                        break;
                    case "--version": options.Version = value; break;
                    case "--data": options.DataFolder = value; break;
                    case "--photos": options.PhotosFolder = value; break;
                    case "--latest": options.LatestVersion = value; break;
                    case "--force-update": options.ForceUpdate = bool.Parse(value); break;
                    case "--port": options.Port = int.Parse(value); break;
                    default: throw new ArgumentException("unknown option " + args[i]);
                }
            }
            return options;
        }
    }

    public class Phone : IDisposable
    {
        public const string Help = "commands: js [callback] {json} | link <url> | back | screen | tap <name> | swipe <page> | alert accept|cancel | open MyPage <url> | open TestPage | sleep | resume | wait <seconds> | quit";

        public readonly MainLoop Loop = new MainLoop();
        readonly PhoneOptions options;
        readonly TextWriter output;
        readonly List<string> lines = new List<string>();
        readonly Dictionary<FormsWebView, WebRenderer> renderers = new Dictionary<FormsWebView, WebRenderer>();
        readonly Queue<AlertArguments> alerts = new Queue<AlertArguments>();
        readonly BackKey backKey = new BackKey();
        Page shown;

        public Phone(PhoneOptions options, TextWriter output)
        {
            this.options = options;
            this.output = output;
        }

        public App App { get; private set; }
        public bool Quit { get; private set; }

        public string[] Lines
        {
            get { lock (lines) return lines.ToArray(); }
        }

        public void Print(string line)
        {
            lock (lines)
            {
                lines.Add(line);
                output.WriteLine(line);
            }
        }

        /// <summary>Boots the phone on the calling thread, which becomes its main thread, and starts the app.</summary>
        public void Start()
        {
            Loop.Bind();
            Directory.CreateDirectory(options.DataFolder);
            var screen = new Size(options.ScreenWidth, options.ScreenHeight);
            Device.PlatformServices = new PlatformServices(Loop, options.Platform, Print);
            Device.Info = new ScreenInfo(screen);
            Device.SetIdiom(TargetIdiom.Phone);
            DefaultConfig.ScreenWidth = screen.Width;
            DefaultConfig.ScreenHeight = screen.Height;
            DownLoadFileManager.FilesFolder = options.DataFolder;
            DefaultConfig.ServerURL = options.ServerURL ?? DefaultConfig.ServerURL;
            DefaultConfig.WeChatAPIURL = options.WeChatAPIURL ?? DefaultConfig.WeChatAPIURL;
            DefaultConfig.WeChatPayURL = options.WeChatPayURL ?? DefaultConfig.WeChatPayURL;
            DefaultConfig.RSAPrivateKeyXml = options.RSAPrivateKeyXml ?? DefaultConfig.RSAPrivateKeyXml;

            DependencyService.RegisterSingleton<ISystemResourcesProvider>(new SystemResources());
            DependencyService.RegisterSingleton<IStorageService>(new StorageService(options.DataFolder));
            DependencyService.RegisterSingleton<IFileServices>(new FileServices());
            DependencyService.RegisterSingleton<IRSAVerifyServices>(new RSAVerifyServices());
            DependencyService.RegisterSingleton<IProgressHUD>(new ProgressHUD(Print));
            DependencyService.RegisterSingleton<IDisplayService>(new DisplayService(screen.Width, screen.Height));
            DependencyService.RegisterSingleton<IDeviceInfoServices>(new DeviceInfoServices(options.Version, Print));
            DependencyService.RegisterSingleton<IAndroidBackPressedServices>(backKey);
            DependencyService.RegisterSingleton<IIosOnlyServices>(new StatusBar(Print));
            DependencyService.RegisterSingleton<IMediaPickerService>(new MediaPicker(options.PhotosFolder, Print));
            DependencyService.RegisterSingleton<IRecordServices>(new Recorder(options.DataFolder, Print));
            DependencyService.RegisterSingleton<IAliPayServices>(new AliPay(Print));
            DependencyService.RegisterSingleton<IApplePurchase>(new ApplePurchase(Print));
            DependencyService.RegisterSingleton<IWeChatServices>(new WeChat(DefaultConfig.WeChatAPIURL, Print));

            // A phone's platform shows the alert as a dialog, but here it is queued and printed,
            // and stays unanswered until the user types an alert command; the task the app awaits
            // finishes only then.
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, args) =>
            {
                alerts.Enqueue(args);
                Print($"[alert] {args.Title}: {args.Message} [{string.Join(" / ", new[] { args.Accept, args.Cancel }.Where(b => b != null))}]");
            });

            Print($"[phone] {options.Platform} {options.ScreenWidth}x{options.ScreenHeight}, app version {options.Version}, data in {options.DataFolder}");
            App = new App();
            Refresh();
            App.SendStart();
            Loop.AfterWork = Refresh;
        }

        /// <summary>Runs one typed command on the main thread.</summary>
        public void Execute(string line)
        {
            line = line.Trim();
            if (line.Length == 0)
                return;
            Print("> " + line);
            int space = line.IndexOf(' ');
            string command = space < 0 ? line : line.Substring(0, space);
            string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            try
            {
                switch (command)
                {
                    case "js": CallApp(rest); break;
                    case "link": Renderer()?.Follow(rest); break;
                    case "back": PressBack(); break;
                    case "screen": ShowScreen(); break;
                    case "tap": Tap(rest); break;
                    case "swipe": Swipe(int.Parse(rest)); break;
                    case "alert": AnswerAlert(rest == "accept"); break;
                    case "open": Open(rest); break;
                    case "sleep": App.SendSleep(); break;
                    case "resume": App.SendResume(); break;
                    case "wait": Loop.RunFor(TimeSpan.FromSeconds(double.Parse(rest, CultureInfo.InvariantCulture))); break;
                    case "quit": Quit = true; break;
                    default: Print(Help); break;
                }
            }
            catch (Exception ex)
            {
                Print("[error] " + ex.Message);
            }
            Refresh();
        }

        /// <summary>Pumps the main loop until condition holds or timeout passes.</summary>
        public bool WaitUntil(Func<bool> condition, TimeSpan timeout)
        {
            DateTime end = DateTime.UtcNow + timeout;
            while (!condition())
            {
                if (DateTime.UtcNow >= end)
                    return false;
                Loop.RunOnce(TimeSpan.FromMilliseconds(50));
            }
            return true;
        }

        public void Dispose()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
        }

        /// <summary>The page on top: the last modal page, else the app's main page.</summary>
        Page Top => App.MainPage.Navigation.ModalStack.LastOrDefault() ?? App.MainPage;

        /// <summary>The content page the user sees.</summary>
        Page Current
        {
            get
            {
                Page page = Top;
                while (page is IPageContainer<Page> container && container.CurrentPage != null)
                    page = container.CurrentPage;
                return page;
            }
        }

        /// <summary>Shows a page that came on top: enables it, attaches renderers and raises Appearing.</summary>
        void Refresh()
        {
            Page top = Top;
            if (top == shown)
                return;
            if (shown != null)
                ((IPageController)shown).SendDisappearing();
            shown = top;
            // A real platform gives every page and view a native renderer as it attaches them;
            // here Enable only sets IsPlatformEnabled to true, and only web views get a renderer
            // of their own.
            Enable(App.MainPage);
            foreach (Page modal in App.MainPage.Navigation.ModalStack)
                Enable(modal);
            foreach (FormsWebView web in top.Descendants().OfType<FormsWebView>().Where(w => !renderers.ContainsKey(w)).ToList())
                renderers[web] = new WebRenderer(web, this);
            Print("[screen] " + Describe(Current));
            ((IPageController)top).SendAppearing();
        }

        static void Enable(Page page)
        {
            page.IsPlatformEnabled = true;
            foreach (Page child in ((IElementController)page).LogicalChildren.OfType<Page>())
                Enable(child);
        }

        FormsWebView Web()
        {
            FormsWebView web = Current.Descendants().OfType<FormsWebView>().FirstOrDefault();
            if (web == null)
                Print("[phone] no web page on this screen");
            return web;
        }

        WebRenderer Renderer()
        {
            FormsWebView web = Web();
            return web == null ? null : renderers[web];
        }

        /// <summary>The page calls the app: "js {json}" calls APPCall, "js Name {json}" another callback.</summary>
        void CallApp(string text)
        {
            string name = "APPCall";
            if (!text.StartsWith("{"))
            {
                int space = text.IndexOf(' ');
                name = space < 0 ? text : text.Substring(0, space);
                text = space < 0 ? "" : text.Substring(space + 1);
            }
            FormsWebView web = Web();
            // No JavaScript runs: the typed text goes straight to the callback the app registered,
            // as if the page had called it.
            if (web != null && !web.HandleScriptCall(name, text))
                Print("[page] the app registered no callback " + name);
        }

        void PressBack()
        {
            if (options.Platform != Device.Android)
                Print("[phone] an iPhone has no back key");
            else if (backKey.Handler == null)
                Print("[phone] nothing handles the back key");
            else
                backKey.Handler(true);
        }

        void ShowScreen()
        {
            Print($"== {Current.GetType().Name} on {options.Platform}");
            if (Top is CarouselPage carousel)
                Print($"   page {carousel.Children.IndexOf(carousel.CurrentPage) + 1} of {carousel.Children.Count}");
            foreach (Element child in ((IElementController)Current).LogicalChildren)
                ShowTree(child, 1);
            if (alerts.Count > 0)
                Print("   alert waiting for an answer: " + alerts.Peek().Message);
        }

        void ShowTree(Element element, int depth)
        {
            Print(new string(' ', depth * 2) + Describe(element));
            foreach (Element child in ((IElementController)element).LogicalChildren)
                ShowTree(child, depth + 1);
        }

        string Describe(Element element)
        {
            var parts = new List<string> { element.GetType().Name };
            if (!string.IsNullOrEmpty(element.StyleId))
                parts.Add("#" + element.StyleId);
            string text = (element as Label)?.Text ?? (element as Button)?.Text;
            if (!string.IsNullOrEmpty(text))
                parts.Add("\"" + text + "\"");
            string image = ImageName(element);
            if (image != null)
                parts.Add("image=" + image);
            if (element is FormsWebView web)
                parts.Add("url=" + (renderers.TryGetValue(web, out WebRenderer renderer) ? renderer.Current : web.Uri));
            if (element is VisualElement view)
            {
                if (view.BackgroundColor != Color.Default)
                    parts.Add("bg=" + view.BackgroundColor.ToHex());
                if (view.Opacity < 1)
                    parts.Add("opacity=" + view.Opacity.ToString(CultureInfo.InvariantCulture));
                if (!view.IsVisible)
                    parts.Add("hidden");
            }
            return string.Join(" ", parts);
        }

        static string ImageName(Element element)
        {
            ImageSource source = (element as Image)?.Source ?? (element as Button)?.ImageSource ?? (element as Page)?.BackgroundImageSource;
            return (source as FileImageSource)?.File;
        }

        /// <summary>Taps the view on screen whose name, text, image or type is name.</summary>
        void Tap(string name)
        {
            // The first match in tree order is taken, wherever it sits and even when it is hidden,
            // unlike a finger on a real screen.
            VisualElement view = Current.Descendants().OfType<VisualElement>().FirstOrDefault(v =>
                v.StyleId == name || (v as Button)?.Text == name || ImageName(v) == name || v.GetType().Name == name);
            // A button gets only Clicked, with no Pressed or Released as a real touch gives;
            // another view fires only its first TapGestureRecognizer, once, whatever its
            // NumberOfTapsRequired, where a real double-tap recognizer would need two taps.
            if (view == null)
                Print("[phone] no view " + name + " on this screen");
            else if (view is Button button)
                ((IButtonController)button).SendClicked();
            else if (view is View tappable && tappable.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is TapGestureRecognizer tap)
                tap.SendTapped(tappable);
            else
                Print("[phone] " + name + " does not react to a tap");
        }

        /// <summary>Swipes the guide to a page, counted from 0.</summary>
        void Swipe(int page)
        {
            if (Top is CarouselPage carousel)
            {
                // The carousel jumps straight to the page and skips the ones between, which a
                // finger could not do; an index outside the children throws, and Execute prints
                // the error.
                carousel.CurrentPage = carousel.Children[page];
                Print("[screen] " + Describe(carousel.CurrentPage) + $" ({page + 1} of {carousel.Children.Count})");
                return;
            }
            ScrollView scroll = Current.Descendants().OfType<ScrollView>().FirstOrDefault(s => s.Orientation == ScrollOrientation.Horizontal);
            // No native view scrolls: the ScrollView only gets its new position, worked out with
            // WidthRequest as the width of one page, so page 2 at a width of 300 gives 600.
            if (scroll == null)
                Print("[phone] nothing to swipe on this screen");
            else
                scroll.SetScrolledPosition(page * scroll.WidthRequest, 0);
        }

        void AnswerAlert(bool accept)
        {
            if (alerts.Count == 0)
            {
                Print("[phone] no alert is showing");
                return;
            }
            AlertArguments alert = alerts.Dequeue();
            // A dialog offers only the buttons it has, so accept counts only when the alert has an
            // accept button; on a cancel-only alert, or with any word other than accept, the
            // result is false.
            alert.SetResult(accept && alert.Accept != null);
        }

        /// <summary>Opens a page that nothing in the app navigates to.</summary>
        void Open(string text)
        {
            string[] words = text.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            Page page;
            switch (words.FirstOrDefault())
            {
                case "MyPage": page = words.Length > 1 ? new MyPage(words[1]) : new MyPage(); break;
                case "TestPage": page = new TestPage(); break;
                default: Print("[phone] open MyPage <url> or open TestPage"); return;
            }
            App.MainPage.Navigation.PushModalAsync(page);
        }
    }
}
