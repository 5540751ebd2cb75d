/*
 * Declares the two date display formats, Long and Short, as an enum.
 */
namespace DateTimePickerControl
{
    public enum DateTimePickerFormat
    {
        Long,
        Short,
    }
}
