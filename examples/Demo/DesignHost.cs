using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using Valdavan.UI;

namespace Demo
{
    /// <summary>
    /// The host's part of a Forms designer: a design surface with a Form root and a RibbonControl
    /// on it, whose new components are named and whose controls take their site's name.
    /// </summary>
    public class DesignHost : INameCreationService
    {
        public readonly DesignSurface Surface;
        public readonly IDesignerHost Host;
        public readonly RibbonControl Ribbon;

        public DesignHost()
        {
            ServiceContainer services = new ServiceContainer();
            services.AddService(typeof(INameCreationService), this);
            Surface = new DesignSurface(services);
            Surface.BeginLoad(typeof(Form));
            Host = (IDesignerHost)Surface.GetService(typeof(IDesignerHost));
            // On .NET a sited control's Name reads its site's name; Mono's does not.
            IComponentChangeService changes = (IComponentChangeService)Surface.GetService(typeof(IComponentChangeService));
            changes.ComponentAdded += delegate(object sender, ComponentEventArgs e)
            {
                Control control = e.Component as Control;
                if (control != null)
                {
                    control.Name = e.Component.Site.Name;
                }
            };
            Ribbon = (RibbonControl)Host.CreateComponent(typeof(RibbonControl));
            ((Form)Host.RootComponent).Controls.Add(Ribbon);
        }

        /// <summary>
        /// The designer the RibbonControl's [Designer] gave it
        /// </summary>
        public TabControlExDesigner Designer
        {
            get { return (TabControlExDesigner)Host.GetDesigner(Ribbon); }
        }

        /// <summary>
        /// The type's name in camel case and the first free number: ribbonTab1, ribbonTab2, ...
        /// </summary>
        public string CreateName(IContainer container, Type dataType)
        {
            string name = Char.ToLower(dataType.Name[0]) + dataType.Name.Substring(1);
            int i = 1;
            while (container.Components[name + i] != null)
            {
                i++;
            }
            return name + i;
        }

        public bool IsValidName(string name)
        {
            return !String.IsNullOrEmpty(name);
        }

        public void ValidateName(string name)
        {
            if (!IsValidName(name))
            {
                throw new ArgumentException("A component needs a name.");
            }
        }
    }
}
