// Stand-in for the FairyGUI UI library and its renderer: a small working replacement, written from
// the game's calls. Objects are built from package descriptions (Resources/UI/<pkg>/<pkg>.xml);
// nothing is drawn. FireClick and GetChildByPath let a host play the player's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using FairyGUI.Utils;
using UnityEngine;

namespace FairyGUI
{
    public delegate void EventCallback0();
    public delegate void EventCallback1(EventContext context);

    public class EventContext
    {
        public object data;
        public object sender;
    }

    public class EventListener
    {
        readonly GObject _owner;
        EventCallback0 _callback0;
        EventCallback1 _callback1;

        public EventListener(GObject owner) { _owner = owner; }

        public void Add(EventCallback0 callback) { _callback0 -= callback; _callback0 += callback; }
        public void Add(EventCallback1 callback) { _callback1 -= callback; _callback1 += callback; }
        public void Remove(EventCallback0 callback) { _callback0 -= callback; }
        public void Remove(EventCallback1 callback) { _callback1 -= callback; }

        public void Call(object data = null)
        {
            if (_callback0 != null) _callback0();
            if (_callback1 != null) _callback1(new EventContext { data = data, sender = _owner });
        }
    }

    public enum RelationType { Size }

    public static class UIConfig
    {
        public static string defaultFont;
    }

    public class GObject
    {
        EventListener _onClick;
        public string name;
        public bool visible = true;
        public bool enabled = true;
        public virtual string text { get; set; }
        public GComponent parent { get; internal set; }
        public EventListener onClick { get { return _onClick ?? (_onClick = new EventListener(this)); } }
        public GTextInput asTextInput { get { return this as GTextInput; } }

        // Relations lay objects out on the screen; there is no screen here.
        public void AddRelation(GObject target, RelationType relationType) { }

        public virtual void Dispose()
        {
            if (parent != null) parent.RemoveChild(this);
        }

        /// <summary>The player clicks this object: its onClick, then its list's onClickItem.</summary>
        public void FireClick()
        {
            GComponent list = parent;
            onClick.Call();
            if (list is GList) ((GList)list).onClickItem.Call(this);
        }
    }

    public class GImage : GObject { }
    public class GGraph : GObject { }
    public class GTextField : GObject { }

    public class GTextInput : GTextField
    {
        public string promptText { get; set; }
    }

    public class GLoader : GObject
    {
        public string url { get; set; }
    }

    public class GComponent : GObject
    {
        readonly List<GObject> _children = new List<GObject>();

        public int numChildren { get { return _children.Count; } }
        public GObject GetChildAt(int index) { return _children[index]; }
        public GObject GetChild(string name) { return _children.Find(c => c.name == name); }

        /// <summary>Dots join child names, or item indexes in a list: "n40.n14", "n8.0".</summary>
        public GObject GetChildByPath(string path)
        {
            GObject obj = this;
            foreach (string part in path.Split('.'))
            {
                GComponent com = obj as GComponent;
                int index;
                obj = com == null ? null : com is GList && int.TryParse(part, out index) ? com.GetChildAt(index) : com.GetChild(part);
            }
            return obj;
        }

        public GObject AddChild(GObject child)
        {
            if (child.parent != null) child.parent.RemoveChild(child);
            _children.Add(child);
            child.parent = this;
            return child;
        }

        public void RemoveChild(GObject child)
        {
            if (_children.Remove(child)) child.parent = null;
        }

        /// <summary>
        /// Here the base method builds the children from the package description. In FairyGUI,
        /// ConstructFromXML is an empty hook that runs after the children already exist.
        /// </summary>
        public virtual void ConstructFromXML(XML xml)
        {
            foreach (XML e in xml.Elements())
            {
                string src = e.GetAttribute("src");
                GObject child;
                switch (e.name)
                {
                    case "image": child = new GImage(); break;
                    case "graph": child = new GGraph(); break;
                    case "loader": child = new GLoader { url = e.GetAttribute("url") }; break;
                    case "text": child = e.GetAttribute("input") == "true" ? new GTextInput() : new GTextField(); break;
                    case "list": child = new GList { defaultItem = e.GetAttribute("defaultItem") }; break;
                    case "button": child = src == null ? new GButton() : UIPackage.CreateObjectFromURL(src); break;
                    default: child = src == null ? new GComponent() : UIPackage.CreateObjectFromURL(src); break;
                }
                if (src == null && child is GComponent) ((GComponent)child).ConstructFromXML(e);
                child.name = e.GetAttribute("name");
                if (e.GetAttribute("text") != null) child.text = e.GetAttribute("text");
                child.visible = e.GetAttribute("visible") != "false";
                AddChild(child);
            }
        }

        public override void Dispose()
        {
            foreach (GObject child in _children.ToArray()) child.Dispose();
            base.Dispose();
        }
    }

    public class GButton : GComponent { }

    public class GList : GComponent
    {
        EventListener _onClickItem;
        public string defaultItem;
        public EventListener onClickItem { get { return _onClickItem ?? (_onClickItem = new EventListener(this)); } }

        /// <summary>
        /// This creates a new object from defaultItem on each call, whereas FairyGUI reuses items
        /// from the list's pool.
        /// </summary>
        public GObject AddItemFromPool()
        {
            return AddChild(UIPackage.CreateObjectFromURL(defaultItem));
        }

        /// <summary>
        /// Items are disposed here. FairyGUI instead keeps them in the pool for AddItemFromPool to
        /// reuse.
        /// </summary>
        public void RemoveChildrenToPool()
        {
            while (numChildren > 0) GetChildAt(0).Dispose();
        }
    }

    public class Window : GComponent
    {
        bool _inited;
        public bool modal;
        public bool isShowing { get { return parent != null; } }

        public void Show()
        {
            bool wasShowing = isShowing;
            GRoot.inst.AddChild(this);
            if (wasShowing) return;
            if (!_inited)
            {
                _inited = true;
                OnInit();
            }
            OnShown();
        }

        public void Hide()
        {
            if (isShowing) GRoot.inst.RemoveChild(this);
        }

        protected virtual void OnInit() { }
        protected virtual void OnShown() { }
    }

    /// <summary>The stage: what is shown, in order.</summary>
    public class GRoot : GComponent
    {
        static GRoot _inst;
        public static GRoot inst { get { return _inst ?? (_inst = new GRoot()); } }

        // The content scale fits the UI to a screen; there is no screen here.
        public void SetContentScaleFactor(int designResolutionX, int designResolutionY) { }
    }

    public static class UIObjectFactory
    {
        internal static Dictionary<string, Type> extensions = new Dictionary<string, Type>();

        public static void SetPackageItemExtension(string url, Type type) { extensions[url] = type; }
    }

    /// <summary>A package: &lt;package id name&gt;&lt;component id name&gt;children&lt;/component&gt;...&lt;/package&gt;.</summary>
    public class UIPackage
    {
        static Dictionary<string, UIPackage> _packages = new Dictionary<string, UIPackage>();
        string _id;
        List<XML> _items;

        public static UIPackage AddPackage(string resPath)
        {
            // This reads an XML text resource at the given path, whereas FairyGUI reads the
            // published binary package.
            TextAsset asset = Resources.Load<TextAsset>(resPath);
            if (asset == null)
            {
                Debug.LogError("FairyGUI: no package at " + resPath);
                return null;
            }
            XML xml = new XML(XElement.Parse(asset.text));
            UIPackage pkg = new UIPackage { _id = xml.GetAttribute("id"), _items = xml.Elements().ToList() };
            _packages[pkg._id] = pkg;
            _packages[xml.GetAttribute("name")] = pkg;
            return pkg;
        }

        public static GObject CreateObject(string pkgName, string resName)
        {
            UIPackage pkg;
            return _packages.TryGetValue(pkgName, out pkg) ? pkg.Create(i => i.GetAttribute("name") == resName) : null;
        }

        public static GObject CreateObjectFromURL(string url)
        {
            UIPackage pkg;
            string id = url.Substring(13);
            return _packages.TryGetValue(url.Substring(5, 8), out pkg) ? pkg.Create(i => i.GetAttribute("id") == id) : null;
        }

        GObject Create(Func<XML, bool> match)
        {
            XML item = _items.FirstOrDefault(match);
            if (item == null) return null;
            Type type;
            UIObjectFactory.extensions.TryGetValue("ui://" + _id + item.GetAttribute("id"), out type);
            // Without a registered extension, every item becomes a plain GComponent here. FairyGUI
            // builds the type the item declares, such as GButton or GList.
            GComponent obj = type != null ? (GComponent)Activator.CreateInstance(type) : new GComponent();
            obj.ConstructFromXML(item);
            return obj;
        }
    }
}

namespace FairyGUI.Utils
{
    /// <summary>One element of a package description.</summary>
    public class XML
    {
        readonly XElement _element;

        internal XML(XElement element) { _element = element; }

        internal string name { get { return _element.Name.LocalName; } }

        internal string GetAttribute(string attrName)
        {
            XAttribute a = _element.Attribute(attrName);
            return a == null ? null : a.Value;
        }

        internal IEnumerable<XML> Elements() { return _element.Elements().Select(e => new XML(e)); }
    }
}
