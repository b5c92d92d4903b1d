/*
 * Lets code on any thread set a property or call a method on a Windows Forms control, chosen by
 * name at run time. When called off the UI thread, each public method re-invokes itself through
 * Control.Invoke with a delegate of the same signature. The reflection work then runs on the
 * control's owning thread. Property and method names are compared case-insensitively by
 * upper-casing both sides.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Security.Permissions;
using System.Windows.Forms;

namespace BelsaTec.Regras
{
    public static class ControlThreadHelper
    {
        public delegate void SetControlValueCallback(Control oControl, string propName, object propValue);
        public static void SetControlPropertyValue(Control oControl, string propName, object propValue)
        {
            // Invoke blocks the caller until the UI thread has run the call, so the value is
            // already set when this method returns.
            if (oControl.InvokeRequired)
            {
                SetControlValueCallback d = new SetControlValueCallback(SetControlPropertyValue);
                oControl.Invoke(d, new object[] { oControl, propName, propValue });
            }
            else
            {
                // Every public property whose upper-cased name matches is set. If no name matches,
                // nothing happens and no error is raised.
                foreach (var item in oControl.GetType().GetProperties())
                {
                    if (item.Name.ToUpper() == propName.ToUpper())
                    {
                        item.SetValue(oControl, propValue, null);
                    }
                }
            }
        }

        public delegate void ExecuteMethodCallback(Control control, string method);
        public static void ExecuteMethod(Control controle, string method)
        {
            if (controle.InvokeRequired)
            {
                ExecuteMethodCallback d = new ExecuteMethodCallback(ExecuteMethod);
                controle.Invoke(d, new object[] { controle, method });
            }
            else
            {
                foreach (var item in controle.GetType().GetMethods())
                {
                    // Only parameterless overloads qualify. Unlike ExecuteMethodWithParam, the
                    // loop does not stop at the first match, so each matching method is called.
                    if (item.Name.ToUpper() == method.ToUpper() && item.GetParameters().Length == 0)
                    {
                        item.Invoke(controle, null);
                    }
                }
            }
        }

        public delegate void ExecuteMethodWithParamCallback(Control control, string method, params object[] param);
        public static void ExecuteMethodWithParam(Control controle, string method, params object[] param)
        {
            if (controle.InvokeRequired)
            {
                ExecuteMethodWithParamCallback d = new ExecuteMethodWithParamCallback(ExecuteMethodWithParam);
                // The param array is passed as a single element, so the re-invoked call receives
                // it unchanged as its params argument.
                controle.Invoke(d, new object[] { controle, method, param });
            }
            else
            {
                foreach (var item in controle.GetType().GetMethods())
                {
                    // An overload is chosen only when the name, the parameter count and each
                    // argument's runtime type all fit. A null argument fails IsInstanceOfType, so
                    // it never matches. Only the first fitting overload in GetMethods order runs.
                    if (item.Name.ToUpper() == method.ToUpper() && item.GetParameters().Count() == param.Count()
                        && item.GetParameters().Select((p, i) => p.ParameterType.IsInstanceOfType(param[i])).All(cabe => cabe))
                    {
                        item.Invoke(controle, param);
                        break;
                    }
                }
            }
        }
    }
}
