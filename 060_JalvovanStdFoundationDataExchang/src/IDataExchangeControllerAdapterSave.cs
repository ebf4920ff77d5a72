#region

using PackageSerializationInterfaces = Jalvovan.Std.Foundation.DataExchangePackages.PublicDataExchangeLibrary.Interfaces.PackageSerializationInterfaces;
using Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerInterfaces.Events;

#endregion

namespace Jalvovan.Std.Foundation.DataExchangePackages.DataExchangeControllerInterfaces {
    /// <summary>
    /// Saving contract; SaveObjectTree saves a whole object tree and the events below run around
    /// each object's save.
    /// </summary>
    public interface IDataExchangeControllerAdapterSave : IDataExchangeControllerAdapter {
        /// <summary>
        /// Returns a success flag rather than throwing, so callers must check it before treating
        /// the tree as stored.
        /// </summary>
        bool SaveObjectTree(IDataExchangeControllerObject packageObject);

        #region Events
            
        /// <summary>
        /// Will be executed before a packageObject is saved.
        /// Arguments:
        /// packageObject - current packageObject processed
        /// dataExchangeObject - current database level object to which is mapped packageObject
        /// attributes - attributes which will be changed during object save.
        /// </summary>
        EvaluateObjectEventHandler BeforeEvaluateObjectEvent {
            // The evaluate pair reports the attributes that will change and those that did change,
            // while the save pair below sees the object's full attribute list before saving.
            get;
            set;
        }

        /// <summary>
        /// Will be executed after a packageObject is saved.
        /// Arguments:
        /// packageObject - current packageObject processed
        /// dataExchangeObject - current database level object to which is mapped packageObject
        /// attributes - attributes that were changed during object save.
        /// </summary>
        EvaluateObjectEventHandler AfterEvaluateObjectEvent {
            get;
            set;
        }

        /// <summary>
        /// Handler should be overrided when additional actions required before 
        /// object save process.
        /// Arguments:
        /// packageObject - current packageObject processed
        /// dataExchangeObject - current database level object to which is mapped packageObject
        /// attributes - the same list as packageobject.attributes. 
        /// </summary>
        SaveObjectEventHandler BeforeSaveObjectEvent {
            // Unlike the evaluate events, the attributes passed here are the same list as the
            // package object's own attributes, so edits made here reach the saved object.
            get;
            set;
        }


        /// <summary>
        /// Will be executed after a packageObject is saved.
        /// Arguments:
        /// packageObject - current packageObject processed
        /// dataExchangeObject - current database level object to which is mapped packageObject
        /// attributes - attributes that were changed during object save.
        /// </summary>
        SaveObjectEventHandler AfterSaveObjectEvent {
            get;
            set;
        }

        #endregion


        /// <summary>
        /// Saving Delta package objects should be done by DataExchange CONTROLER ADAPTER. 
        /// </summary>
        /// <param name="deltaPackage"></param>
        void SaveDeletedDeltaObects(IDataExchangePackageDelta deltaPackage);
    }
}
