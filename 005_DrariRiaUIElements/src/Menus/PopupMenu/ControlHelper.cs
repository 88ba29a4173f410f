/*
 * Removes child controls, or detaches a form, after moving focus onto a hidden temporary button.
 * The button is added to the owning form or container and made its ActiveControl before the
 * removal. It is then disposed and removed, so focus does not stay on a control that is being
 * taken away.
 */
using System;
using System.Windows.Forms;

namespace DrariRia.UIElements.Menus.PopupMenu
{
    public class ControlHelper
    {        
        /// <summary>
        /// Does nothing for a null control or one without children. When the control has no form,
        /// the children are cleared without moving focus.
        /// </summary>
        public static void RemoveAll(Control control)
        {
            if (control != null
                && control.Controls.Count > 0)
            {
                Button tmpButton = null;
                Form form = control.FindForm();
                if (null != form)
                {
                    tmpButton = new Button();
                    tmpButton.Visible = false;
                    form.Controls.Add(tmpButton);
                    form.ActiveControl = tmpButton;
                }
                control.Controls.Clear();
                if (null != form)
                {
                    tmpButton.Dispose();
                    form.Controls.Remove(tmpButton);
                }
            }
        }

        /// <summary>
        /// Requires both the collection and the item. Focus is parked on the form that owns the
        /// item, not on the collection's owner.
        /// </summary>
        public static void Remove(Control.ControlCollection coll, Control item)
        {
            if (coll != null
                && null != item)
            {
                Button tmpButton = null;
                Form form = item.FindForm();
                if (null != form)
                {
                    tmpButton = new Button();
                    tmpButton.Visible = false;
                    form.Controls.Add(tmpButton);
                    form.ActiveControl = tmpButton;
                }
                coll.Remove(item);
                if (null != form)
                {
                    tmpButton.Dispose();
                    form.Controls.Remove(tmpButton);
                }
            }
        }

        /// <summary>
        /// Ignores a null collection and any index outside 0 to Count - 1.
        /// </summary>
        public static void RemoveAt(Control.ControlCollection coll, int index)
        {
            if (coll != null
                && index >= 0
                && index < coll.Count)
            {
                Remove(coll, coll[index]);
            }
        }

        /// <summary>
        /// Parks focus on the source's form, or on the source itself when it is a ContainerControl.
        /// It then detaches the form by clearing its Parent. With neither available, the form is
        /// detached without moving focus.
        /// </summary>
        public static void RemoveForm(Control source, Form form)
        {
            ContainerControl container = source.FindForm();
            if (container == null)
            {
                container = source as ContainerControl;
            }
            Button tmpButton = new Button();
            if (null != container)
            {
                tmpButton.Visible = false;
                container.Controls.Add(tmpButton);
                container.ActiveControl = tmpButton;
            }
            form.Parent = null;
            if (null != container)
            {
                tmpButton.Dispose();
                container.Controls.Remove(tmpButton);
            }
        }  

    } 
}
