// Stand-in machinery for the ISM SDK: a repository is an XML file of the model's objects; reading
// and updating load the filter class by name from the filter assembly and apply it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Bentley.Structural.Ism.Api_5_0
{
    internal static class IsmRepository
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        internal static IsmModelFilterByMap LoadFilter(string filterDllPath, string filterClassName, string filterInitializer)
        {
            if (string.IsNullOrEmpty(filterClassName)) return null;
            Type filterType = Assembly.LoadFrom(filterDllPath).GetType(filterClassName, true);
            IsmModelFilterByMap filter = (IsmModelFilterByMap)Activator.CreateInstance(filterType);
            filter.Initialize(filterInitializer);
            return filter;
        }

        internal static IsmModel Read(string path, string filterDllPath, string filterClassName, string filterInitializer)
        {
            IsmModel model = FromXml(XDocument.Load(path).Root);
            IsmModelFilterByMap filter = LoadFilter(filterDllPath, filterClassName, filterInitializer);
            if (filter != null) filter.FilterModel(model);
            return model;
        }

        internal static void Write(string path, IIsmModel model, string historyMessage)
        {
            XElement root = ToXml((IsmModel)model);
            root.SetAttributeValue("history", historyMessage);
            root.Save(path);
            root.Save(SyncedPath(path));
        }

        /// <summary>The repository as the application last exchanged it (written, read or taken over):
        /// its shadow model, against which the application's objects that the repository lost since
        /// show as removed.</summary>
        internal static string SyncedPath(string path)
        {
            return path + ".synced";
        }

        internal static void Synchronized(string path)
        {
            System.IO.File.Copy(path, SyncedPath(path), true);
        }

        internal static IsmModel Copy(IIsmModel model)
        {
            return FromXml(ToXml((IsmModel)model));
        }

        internal static XElement ToXml(IsmModel model)
        {
            return new XElement("IsmRepository", model.Objects.Select(ToXml));
        }

        internal static XElement ToXml(IsmObject ismObject)
        {
            XElement element = new XElement("Object", new XAttribute("class", ismObject.GetType().Name), new XAttribute("id", ismObject.Id));
            if (ismObject.GetType() == typeof(IsmMaterial)) element.SetAttributeValue("type", (int)ismObject.IsmType);
            IsmSurfaceRegion region = ismObject as IsmSurfaceRegion;
            if (region != null && region.Boundary != null) element.Add(ValueToXml("Boundary", region.Boundary));
            foreach (KeyValuePair<string, object> property in ismObject.Properties.OrderBy(p => p.Key, StringComparer.Ordinal))
                element.Add(ValueToXml(property.Key, property.Value));
            return element;
        }

        private static XElement ValueToXml(string name, object value)
        {
            XElement element = new XElement("Property", new XAttribute("name", name));
            IsmRef link = value as IsmRef;
            IsmCurve3D curve = value as IsmCurve3D;
            IIsmPoint3D point = value as IIsmPoint3D;
            IEnumerable<IIsmPoint2D> points2d = value as IEnumerable<IIsmPoint2D>;
            if (link != null) { element.SetAttributeValue("kind", "ref"); element.Value = string.Join(" ", link.Ids); }
            else if (points2d != null) { element.SetAttributeValue("kind", "points2d"); element.Value = string.Join(";", points2d.Select(p => string.Format(Invariant, "{0:R} {1:R}", p.X, p.Y))); }
            else if (curve != null) { element.SetAttributeValue("kind", curve.Kind); element.Value = string.Join(";", curve.ControlPoints().Select(PointText)); }
            else if (point != null) { element.SetAttributeValue("kind", "point"); element.Value = PointText(point); }
            else
            {
                element.SetAttributeValue("kind", value is Enum ? value.GetType().Name : value.GetType().FullName);
                element.Value = Convert.ToString(value, Invariant);
            }
            return element;
        }

        private static string PointText(IIsmPoint3D point)
        {
            return string.Format(Invariant, "{0:R} {1:R} {2:R}", point.X, point.Y, point.Z);
        }

        private static IsmModel FromXml(XElement root)
        {
            IsmModel model = new IsmModel();
            foreach (XElement element in root.Elements("Object"))
            {
                string className = (string)element.Attribute("class");
                IsmObject ismObject = className == typeof(IsmMaterial).Name
                    ? new IsmMaterial((IsmObjectType)(int)element.Attribute("type"))
                    : (IsmObject)Activator.CreateInstance(typeof(IsmObject).Assembly.GetType(typeof(IsmObject).Namespace + "." + className), true);
                model.Add(ismObject, (string)element.Attribute("id"));
                foreach (XElement property in element.Elements("Property"))
                {
                    object value = ValueFromXml(property);
                    if ((string)property.Attribute("name") == "Boundary" && ismObject is IsmSurfaceRegion)
                        ((IsmSurfaceRegion)ismObject).Boundary = (IIsmCurve3D)value;
                    else
                        ismObject.Properties[(string)property.Attribute("name")] = value;
                }
            }
            return model;
        }

        private static object ValueFromXml(XElement element)
        {
            string kind = (string)element.Attribute("kind");
            string text = element.Value;
            switch (kind)
            {
                case "ref": return new IsmRef(text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                case "point": return ParsePoint(text);
                case "points2d": return text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Split(' ')).Select(xy => (IIsmPoint2D)new IsmPoint2D(double.Parse(xy[0], Invariant), double.Parse(xy[1], Invariant))).ToList();
                case "Arc":
                case "LineSegment":
                case "Polyline":
                case "ClosedPolyline": return IsmCurve3D.Of(kind, text.Split(';').Select(ParsePoint));
            }
            Type type = Type.GetType(kind) ?? typeof(IsmObject).Assembly.GetType(typeof(IsmObject).Namespace + "." + kind);
            return type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, Invariant);
        }

        private static IIsmPoint3D ParsePoint(string text)
        {
            double[] xyz = text.Split(' ').Select(t => double.Parse(t, Invariant)).ToArray();
            return new IsmPoint3D(xyz[0], xyz[1], xyz[2]);
        }
    }
}
