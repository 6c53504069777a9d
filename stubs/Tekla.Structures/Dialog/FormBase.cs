// Stand-in for the host API (see stubs/README.md): the base of the WinForms dialogs. A control that
// structuresExtender binds to an attribute name carries that attribute's value in its bound
// property ("Text" when none is named; "SelectedIndex" for a combo box typed "Integer"; a list with
// nothing chosen is unset, ""); a control marked IsFilter is the check box saying whether
// its attribute takes part in Modify. Values travel as invariant text by attribute name, and are
// saved as name=value lines (the host's attribute file format).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tekla.Structures.Dialog.UIControls;

namespace Tekla.Structures.Dialog
{
    public class FormBase : Form
    {
        protected StructuresExtender structuresExtender = new StructuresExtender();
        Localization localization;

        public Localization Localization => localization ?? (localization = new Localization());

        /// <summary>The name of this dialog's attribute files (attributes/&lt;name&gt;.&lt;set&gt;).</summary>
        public virtual string AttributeFileName => GetType().Name;

        IEnumerable<Control> Bound(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (!string.IsNullOrEmpty(structuresExtender.GetAttributeName(c))) yield return c;
                foreach (Control inner in Bound(c)) yield return inner;
            }
        }

        PropertyInfo BoundProperty(Control c) => c.GetType().GetProperty(structuresExtender.GetBindPropertyName(c)
            ?? (c is ComboBox && structuresExtender.GetAttributeTypeName(c) == "Integer" ? "SelectedIndex" : "Text"));

        /// <summary>Attributes without a control (RegisterAttribute): their types, and their values as invariant text.</summary>
        readonly Dictionary<string, Type> registered = new Dictionary<string, Type>();
        readonly Dictionary<string, string> registeredValues = new Dictionary<string, string>();

        public void RegisterAttribute(string name, Type type) { registered[name] = type; }

        public void SetAttributeValue(string name, object value) { registeredValues[name] = System.Convert.ToString(value, CultureInfo.InvariantCulture); }

        /// <summary>The registered attribute's value, made by T's constructor from its text (default(T) when unset or unreadable).</summary>
        public T GetAttributeValue<T>(string name)
        {
            if (!registeredValues.TryGetValue(name, out string text)) return default(T);
            ConstructorInfo ctor = typeof(T).GetConstructors().FirstOrDefault(c => c.GetParameters().Length == 1);
            try { return (T)ctor.Invoke(new[] { System.Convert.ChangeType(text, ctor.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) }); }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException) { return default(T); }
        }

        /// <summary>The control's bound value as T (string, or a type made from its invariant text).</summary>
        public T GetAttributeValue<T>(Control control)
        {
            object v = BoundProperty(control)?.GetValue(control);
            return v is T t ? t : (T)System.Convert.ChangeType(System.Convert.ToString(v, CultureInfo.InvariantCulture), typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>The value of each bound attribute; with onlyEnabled, those whose filter box is unchecked are left out.</summary>
        public Dictionary<string, string> GetValues(bool onlyEnabled = false)
        {
            var controls = Bound(this).ToList();
            var off = new HashSet<string>(controls.Where(c => structuresExtender.GetIsFilter(c) && !((c as CheckBox)?.Checked ?? true))
                .Select(structuresExtender.GetAttributeName));
            var values = new Dictionary<string, string>();
            foreach (Control c in controls)
            {
                string name = structuresExtender.GetAttributeName(c);
                if (structuresExtender.GetIsFilter(c) || (onlyEnabled && off.Contains(name))) continue;
                PropertyInfo p = BoundProperty(c);
                object v = p?.GetValue(c);
                // A list with nothing chosen (index -1) is unset: the plug-in gets the host's empty value.
                values[name] = v is bool b ? (b ? "1" : "0") : p?.Name == "SelectedIndex" && v is int i && i < 0 ? "" : System.Convert.ToString(v, CultureInfo.InvariantCulture) ?? "";
            }
            foreach (var r in registeredValues) values[r.Key] = r.Value;
            return values;
        }

        /// <summary>Puts the given values into the bound controls (values that don't fit a control are skipped).</summary>
        public void SetValues(IDictionary<string, string> values)
        {
            foreach (var v in values) if (registered.ContainsKey(v.Key)) registeredValues[v.Key] = v.Value;
            foreach (Control c in Bound(this).ToList())
                if (!structuresExtender.GetIsFilter(c) && values.TryGetValue(structuresExtender.GetAttributeName(c), out string v))
                    SetBound(c, v);
        }

        void SetBound(Control c, object value)
        {
            PropertyInfo p = BoundProperty(c);
            if (p == null || !p.CanWrite) return;
            try
            {
                if (value is string s && p.PropertyType != typeof(string))
                {
                    if (s.Length == 0) return;
                    Type t = p.PropertyType;
                    value = t == typeof(int) ? (int)double.Parse(s, CultureInfo.InvariantCulture)
                        : t == typeof(bool) ? s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase)
                        : t.IsEnum ? Enum.Parse(t, s)
                        : TypeDescriptor.GetConverter(t).ConvertFromInvariantString(s);
                }
                p.SetValue(c, value is IConvertible && !(value is string) && p.PropertyType != value.GetType() && p.PropertyType != typeof(object)
                    ? System.Convert.ChangeType(value, p.PropertyType, CultureInfo.InvariantCulture) : value);
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is TargetInvocationException || e is InvalidCastException) { }
        }

        /// <summary>Sets the control's bound value and checks its attribute's filter box.</summary>
        public void SetAttributeValue(Control control, object value)
        {
            SetBound(control, value);
            string name = structuresExtender.GetAttributeName(control);
            foreach (Control c in Bound(this))
                if (structuresExtender.GetIsFilter(c) && structuresExtender.GetAttributeName(c) == name && c is CheckBox box) box.Checked = true;
        }

        /// <summary>Checks every filter box, or unchecks them all when all are checked.</summary>
        public void ToggleSelection()
        {
            var boxes = Bound(this).Where(structuresExtender.GetIsFilter).OfType<CheckBox>().ToList();
            bool check = !boxes.All(b => b.Checked);
            foreach (CheckBox b in boxes) b.Checked = check;
        }

        /// <summary>A file as given; a bare set name is &lt;set&gt;.&lt;form's full type name&gt;.xml (what a save/load bar lists) in
        /// attributes/ of the open model, or, to load, in the first of the environment's property folders that has it.</summary>
        string AttributeFile(string file, bool load = false)
        {
            if (ModelFolder.AttributesFolder == null || Path.IsPathRooted(file) || Path.GetFileName(file) != file) return file;
            string name = file + "." + GetType().FullName + ".xml";
            return (load ? EnvironmentFiles.GetAttributeFile(EnvironmentFiles.GetStandardPropertyFileDirectories(), name)?.FullName : null)
                ?? Path.Combine(ModelFolder.AttributesFolder, name);
        }

        /// <summary>Loads a saved file, or the saved set of that name.</summary>
        public void ApplyValues(string fileOrSet) => LoadValues(fileOrSet);

        public void SaveValues(string file)
        {
            file = AttributeFile(file);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            File.WriteAllLines(file, GetValues().Select(v => v.Key + "=" + v.Value));
        }

        public void LoadValues(string file)
        {
            var values = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(AttributeFile(file, true)))
            {
                int eq = line.IndexOf('=');
                if (eq > 0 && !line.StartsWith("#")) values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
            SetValues(values);
        }

        public bool GetConnectionStatus() => ModelFolder.Path != null;

        /// <summary>Sets the decimals of the distances a dialog shows; the stand-in shows them as typed, in millimetres.</summary>
        public static void InitializeDistanceUnitDecimals() { }
    }
}
