/*
 * Maps a ButtonType to the matching Button subclass, built either with that class's own default
 * style or with a given ButtonStyle. Types without a case here, such as ImageButton, fall back to
 * a plain Button.
 */
using System.Windows.Forms;
using DrariRia.UIElements.Themes.Styles;

namespace DrariRia.UIElements.Buttons
{
    public class ButtonFactory
    {
        /// <summary>
        /// Uses parameterless constructors, so each class's Initialize() chooses the style.
        /// </summary>
        public static Button CreateButton(ButtonType type)
        {
            switch (type)
            {
                case ButtonType.Default:
                    return new Button();
                case ButtonType.Flat:
                    return new FlatButton();
                case ButtonType.Round:
                    return new RoundButton();
                case ButtonType.System:
                    return new SystemButton();
                case ButtonType.FormButton:
                    return new FormButton();
                default:
                    return new Button();
            }
        }

        /// <summary>
        /// The type chooses the class and the given style is used as passed, even when it belongs
        /// to another type.
        /// </summary>
        public static Button CreateButton(ButtonType type, ButtonStyle style)
        {
            switch (type)
            {
                case ButtonType.Default:
                    return new Button(style);
                case ButtonType.Flat:
                    return new FlatButton(style);
                case ButtonType.Round:
                    return new RoundButton(style);
                case ButtonType.System:
                    return new SystemButton(style);
                case ButtonType.FormButton:
                    return new FormButton(style);
                default:
                    return new Button(style);
            }
        }
    }
}
