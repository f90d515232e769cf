/*
 * Declares the two file icon sizes, large and small.
 */
using System.Windows.Forms;



namespace browserchrome
{
    public enum FileIconSize
    {
        Large,
        Small
    }
}
