/*
 * Read-only record of one undo step, built once by its constructor from an UndoActionType, the
 * menu text and an untyped object.
 */
using System;

namespace FastRouting
{
    public class clsUndoAction
    {
        public clsUndoAction(UndoActionType Type, string UndoMenuText, object UndoActionObject)
        {
            _Type = Type;
            _UndoActionObject = UndoActionObject;
            _UndoMenuText = UndoMenuText;
        }

        #region Members

        private UndoActionType _Type;
        /// <summary>
        /// Held as object, so any reader needs a cast to use it as a specific type.
        /// </summary>
        private object _UndoActionObject;
        private string _UndoMenuText;

        #endregion

        #region Properties

        public UndoActionType Type
        {
            get { return _Type; }
        }
        public object UndoActionObject
        {
            get { return _UndoActionObject; }
        }
        public string UndoMenuText
        {
            get { return _UndoMenuText; }
        }

        #endregion
    }
}
