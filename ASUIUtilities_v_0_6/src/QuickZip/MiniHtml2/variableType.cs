/*
 * Five variable kinds; Number is zero, so it is the default value.
 */
namespace QuickZip.MiniHtml2 {
    public enum variableType { Number, Alpha, String, Formated, Paragraph }
}
