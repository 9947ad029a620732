namespace DaltaRen.UI.Controls
{
    /// <summary>
    /// List box row: the text shown, the value and the name it is sorted by.
    /// </summary>
    public class dg<T1, T2, T3>
    {
        public dg(T1 displayed, T2 id, T3 fullName)
        {
            Displayed = displayed;
            ID = id;
            FullName = fullName;
        }

        public T1 Displayed { get; set; }
        public T2 ID { get; set; }
        public T3 FullName { get; set; }
    }
}
