/*
 * Lets the designer edit a mask string for a MaskedTextBoxAdv through a modal dialog. EditValue
 * collects designer services and hands them to ShowMaskDialog. That method builds the mask
 * designer dialog from the Windows Forms design assembly by reflection and binds it to the
 * control's inner MaskedTextBox. On OK it returns the chosen mask and copies the chosen validating
 * type onto the control.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using QuasaVex.Controls;
using System.ComponentModel.Design;
using System.Windows.Forms.Design.Behavior;
using System.Security.Permissions;
using System.Reflection;

namespace QuasaVex.Design
{
    public class MaskAdvPropertyEditor: UITypeEditor
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context != null && provider != null)
            {
                ITypeDiscoveryService service = (ITypeDiscoveryService)provider.GetService(typeof(ITypeDiscoveryService));
                IUIService uIService = (IUIService)provider.GetService(typeof(IUIService));
                IHelpService helpService = (IHelpService)provider.GetService(typeof(IHelpService));
                string text = MaskAdvPropertyEditor.ShowMaskDialog(service, uIService, context.Instance as MaskedTextBoxAdv, helpService);
                // A null result means the dialog was cancelled, so the original value is returned
                // unchanged.
                if (text != null)
                {
                    return text;
                }
            }
            return value;
        }
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal makes the property grid show an ellipsis button that calls EditValue.
            return UITypeEditorEditStyle.Modal;
        }
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return false;
        }
        internal static string ShowMaskDialog(ITypeDiscoveryService discoveryService, IUIService uiService, MaskedTextBoxAdv maskedEdit, IHelpService helpService)
        {
            string result = null;
            // The nested dialog type is looked up by its full name, using '+' for nesting, in the
            // assembly that defines ControlDesigner.
            Type type = typeof(ControlDesigner).Assembly.GetType("System.Windows.Forms.Design.MaskPropertyEditor+MaskDesignerDialog");
            ConstructorInfo constructor = type.GetConstructor(new Type[]
            {
                typeof(MaskedTextBox),
                typeof(IHelpService)
            });
            Form form = constructor.Invoke(new object[]
            {
                maskedEdit.MaskedTextBox,
                helpService
            }) as Form;
            try
            {
                // The member name is used exactly as the dialog type spells it. It is called with
                // the discovery service before the dialog is shown.
                MethodInfo method = type.GetMethod("BuildMaskListDataSouce");
                method.Invoke(form, new object[]
                {
                    discoveryService
                });
                // The IUIService is used when present so the designer host shows the dialog;
                // otherwise the form shows itself.
                DialogResult dialogResult = (uiService != null) ? uiService.ShowDialog(form) : form.ShowDialog();
                if (dialogResult == DialogResult.OK)
                {
                    PropertyInfo property = type.GetProperty("Mask");
                    result = (string)property.GetValue(form, null);
                    property = type.GetProperty("ValidatingType");
                    Type type2 = property.GetValue(form, null) as Type;
                    // ValidatingType is assigned only when it differs from the control's current
                    // value.
                    if (type2 != maskedEdit.ValidatingType)
                    {
                        maskedEdit.ValidatingType = type2;
                    }
                }
            }
            finally
            {
                // The form is disposed even when a reflection call throws.
                form.Dispose();
            }
            return result;
        }
    }
}
