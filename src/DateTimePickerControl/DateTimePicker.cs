namespace DateTimePickerControl
{
    /// <summary>
    /// Date picker of the expense and transfer pages: the framework's picker, with its display
    /// format given as DateTimePickerFormat.
    /// </summary>
    public class DateTimePicker : System.Windows.Forms.DateTimePicker
    {
        public new DateTimePickerFormat Format
        {
            set { base.Format = value == DateTimePickerFormat.Long ? System.Windows.Forms.DateTimePickerFormat.Long : System.Windows.Forms.DateTimePickerFormat.Short; }
        }
    }
}
