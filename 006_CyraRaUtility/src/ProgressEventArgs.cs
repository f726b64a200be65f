/*
 * Carries a progress report from a sender to its event handlers: a text message, an integer
 * progress value and an integer kind, all fixed at construction and read through get-only
 * properties. The class also nests the handler delegates that subscribers use. No range is checked
 * on the progress value, so callers choose its scale.
 */
namespace CyraRa.Utility
{
    #region Using Directives

    using System;

    #endregion Using Directives

    [Serializable]
    public class ProgressEventArgs : EventArgs
    {
        #region Fields (3)

        private readonly string _info;
        private readonly int _ratio;
        private readonly int _type;

        #endregion Fields (3)

        #region Constructors (2)

        public ProgressEventArgs(string info, int progress)
        {
            _info = info;
            _ratio = progress;
            // The two-argument form records kind 0, the same as passing 0 to the three-argument
            // constructor.
            _type = 0;
        }

        public ProgressEventArgs(string info, int progress, int type)
        {
            _info = info;
            _ratio = progress;
            _type = type;
        }

        #endregion Constructors (2)

        #region Delegates and Events (2)

        #region Delegates (2)

        /// <summary>
        /// Nested in the class, so subscribers name it ProgressEventArgs.ProgressEventHandler; the
        /// second delegate takes a plain EventArgs, not this type.
        /// </summary>
        public delegate void ProgressEventHandler(object sender, ProgressEventArgs args);

        public delegate void RemoteEventArrivedHandler(EventArgs msg);

        #endregion Delegates (2)


        #endregion Delegates and Events (2)

        #region Properties (3)

        public string Info
        {
            get
            {
                string info = _info;
                return info;
            }
        }

        public int Ratio
        {
            get
            {
                int ratio = _ratio;
                return ratio;
            }
        }

        public int Type
        {
            get
            {
                int type = _type;
                return type;
            }
        }

        #endregion Properties (3)
    }
}
