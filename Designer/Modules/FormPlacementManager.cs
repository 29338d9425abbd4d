using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Quaretix.InShop.Designer.Modules
{
    /// <summary>
    /// Keeps where a form stood and how large it was in SQLConfig, section "FormPlacement.&lt;id&gt;",
    /// and chosen properties of a control in a section of the caller's.
    /// </summary>
    public class FormPlacementManager
    {
        private readonly SQLConfig config;
        private readonly Dictionary<Control, string[]> loadedProperties = new Dictionary<Control, string[]>();

        public FormPlacementManager(SQLConfig config)
        {
            this.config = config;
        }

        /// <summary>
        /// A form that was never saved keeps its placement.
        /// </summary>
        public void LoadFormPlacement(Form form, int formID)
        {
            string section = "FormPlacement." + formID;
            if (!config.ValueExists(section, "Bounds")) return;
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = (Rectangle)new RectangleConverter().ConvertFromInvariantString(config.ReadString(section, "Bounds"));
            if (config.ReadBoolean(section, "Maximized")) form.WindowState = FormWindowState.Maximized;
        }

        public void SaveFormPlacement(Form form, int formID)
        {
            string section = "FormPlacement." + formID;
            Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            config.WriteValue(section, "Bounds", new RectangleConverter().ConvertToInvariantString(bounds));
            config.WriteValue(section, "Maximized", form.WindowState == FormWindowState.Maximized);
            config.ApplyChanges();
        }
    

        /// <summary>
        /// Sets the properties that the paths name ("PreviewWidth", "infoPanel1.Visible": a field
        /// of the control, then its property) from the section; SaveProperties later stores the
        /// same ones. A path never saved keeps its value.
        /// </summary>
        public void LoadProperties(Control control, string section, string[] properties)
        {
            loadedProperties[control] = properties;
            foreach (string path in properties)
            {
                if (!config.ValueExists(section, path)) continue;
                object target;
                PropertyInfo property = FindProperty(control, path, out target);
                property.SetValue(target, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(config.ReadString(section, path)), null);
            }
        }

        public void SaveProperties(Control control, string section)
        {
            string[] properties;
            if (!loadedProperties.TryGetValue(control, out properties)) return;
            foreach (string path in properties)
            {
                object target;
                PropertyInfo property = FindProperty(control, path, out target);
                config.WriteValue(section, path, TypeDescriptor.GetConverter(property.PropertyType).ConvertToInvariantString(property.GetValue(target, null)));
            }
            config.ApplyChanges();
        }

        private static PropertyInfo FindProperty(object target, string path, out object owner)
        {
            string[] names = path.Split('.');
            for (int i = 0; i < names.Length - 1; i++)
            {
                FieldInfo field = target.GetType().GetField(names[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                target = field.GetValue(target);
            }
            owner = target;
            return target.GetType().GetProperty(names[names.Length - 1]);
        }
    }
}
