namespace EvteDex.WorkRequest.Forms
{
    /// <summary>
    /// A pair of values, the first of which names it.
    /// </summary>
    public class fp<T1, T2>
    {
        #region Fields

        private readonly T1 _name;
        private readonly T2 _value;

        #endregion

        #region Constructor

        public fp(T1 name, T2 value)
        {
            _name = name;
            _value = value;
        }

        #endregion

        #region Properties

        public T1 Name
        {
            get { return _name; }
        }

        #endregion
    }
}
