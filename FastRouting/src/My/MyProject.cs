/*
 * Hands out lazily created objects for the Visual Basic runtime's Computer, ApplicationBase and
 * User types, a default instance of each of the project's forms, and a holder for web service
 * proxies. Each static property of MyProject reads a ThreadSafeObjectProvider. The provider's
 * thread-static field builds the object on the first read from a thread and returns that same
 * object on later reads from that thread. MyForms keeps one instance per form type, recreates it
 * when the stored instance is null or disposed, and disposes it when its property is set to null.
 * A thread-static table guards form creation, so a form whose constructor reads its own default
 * instance fails at once instead of recursing.
 */
namespace FastRouting.My {
    using global::System;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using global::System.Drawing;
    using global::System.Windows.Forms;
    
    
    /// <summary>
    /// Derives from Microsoft.VisualBasic.Devices.Computer and adds no members, so My.Computer
    /// exposes exactly the base class's device objects; the help keyword ties the type to
    /// My.Computer for help lookup.
    /// </summary>
    [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Computer")]
    internal sealed class MyComputer : global::Microsoft.VisualBasic.Devices.Computer {
        
        /// <summary>
        /// Parameterless constructor that ThreadSafeObjectProvider's new() constraint calls on each
        /// thread's first read of Computer; the attributes keep the debugger from stepping in and
        /// mark the member as advanced in editor member lists.
        /// </summary>
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public MyComputer() : 
                base() {
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override bool Equals(object o) {
            // Equality, hashing and ToString defer to the base type unchanged; these overrides add
            // only the debugger and editor-browsing attributes above them.
            return base.Equals(o);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override int GetHashCode() {
            return base.GetHashCode();
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal new global::System.Type GetType() {
            // Hides Object.GetType with new, so only calls made through a MyComputer-typed
            // reference reach this method; because the class is sealed, the result matches the
            // runtime type either way.
            return typeof(global::FastRouting.My.MyComputer);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override string ToString() {
            return base.ToString();
        }
    }
    
    /// <summary>
    /// This class supports the My application model and provides access to the application's commandline arguments, and other information.
    /// </summary>
    [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Application")]
    internal sealed class MyApplication : global::Microsoft.VisualBasic.ApplicationServices.ApplicationBase {
        
        /// <summary>
        /// Built lazily per thread by m_AppObjectProvider; ApplicationBase supplies all of the
        /// behavior, and this class adds nothing beyond the delegating overrides below.
        /// </summary>
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public MyApplication() : 
                base() {
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override bool Equals(object o) {
            return base.Equals(o);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override int GetHashCode() {
            return base.GetHashCode();
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal new global::System.Type GetType() {
            // As with MyComputer.GetType, this returns the static type; calls through an
            // object-typed reference still use Object.GetType, which yields the same sealed type.
            return typeof(global::FastRouting.My.MyApplication);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override string ToString() {
            return base.ToString();
        }
    }
    
    /// <summary>
    /// This is the add-in model for My Projects and consists of the base modules and project specific information.
    /// </summary>
    [global::Microsoft.VisualBasic.HideModuleName()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "11.0.0.0")]
    internal static class MyProject {
        
        /// <summary>
        /// Each thread that reads Computer gets its own MyComputer, built on that thread's first
        /// read and reused on its later reads; two threads never receive the same instance.
        /// </summary>
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Computer")]
        internal static global::FastRouting.My.MyComputer Computer {
            [global::System.Diagnostics.DebuggerHidden()]
            get {
                return m_ComputerObjectProvider.GetInstance;
            }
        }
        
        /// <summary>
        /// Follows the same per-thread rule as Computer: a worker thread that reads Application
        /// gets a different MyApplication object from the one the UI thread gets.
        /// </summary>
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Application")]
        internal static global::FastRouting.My.MyApplication Application {
            [global::System.Diagnostics.DebuggerHidden()]
            get {
                return m_AppObjectProvider.GetInstance;
            }
        }
        
        /// <summary>
        /// Returns the runtime's User object, one per thread, created through User's parameterless
        /// constructor on that thread's first read.
        /// </summary>
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.User")]
        internal static global::Microsoft.VisualBasic.ApplicationServices.User User {
            [global::System.Diagnostics.DebuggerHidden()]
            get {
                return m_UserObjectProvider.GetInstance;
            }
        }
        
        /// <summary>
        /// The MyForms container is itself per thread, so each thread sees its own set of default
        /// form instances. A form read here on a worker thread is a different object from the one
        /// the UI thread reads under the same property name.
        /// </summary>
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Forms")]
        internal static global::FastRouting.My.MyProject.MyForms Forms {
            [global::System.Diagnostics.DebuggerHidden()]
            get {
                return m_MyFormsObjectProvider.GetInstance;
            }
        }
        
        /// <summary>
        /// Uses the same per-thread pattern; the returned MyWebServices declares no proxy
        /// properties of its own.
        /// </summary>
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.WebServices")]
        internal static global::FastRouting.My.MyProject.MyWebServices WebServices {
            [global::System.Diagnostics.DebuggerHidden()]
            get {
                return m_MyWebServicesObjectProvider.GetInstance;
            }
        }
        
        /// <summary>
        /// The provider fields are initialized with the class, but building a provider creates
        /// nothing. The wrapped object is built only on the first GetInstance read on each thread.
        /// </summary>
        private static readonly global::FastRouting.My.MyProject.ThreadSafeObjectProvider<global::FastRouting.My.MyComputer> m_ComputerObjectProvider = new global::FastRouting.My.MyProject.ThreadSafeObjectProvider<global::FastRouting.My.MyComputer>();
        
        private static readonly global::FastRouting.My.MyProject.ThreadSafeObjectProvider<global::FastRouting.My.MyApplication> m_AppObjectProvider = new global::FastRouting.My.MyProject.ThreadSafeObjectProvider<global::FastRouting.My.MyApplication>();
        
        private static readonly global::FastRouting.My.MyProject.ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.User> m_UserObjectProvider = new global::FastRouting.My.MyProject.ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.User>();
        
        private static global::FastRouting.My.MyProject.ThreadSafeObjectProvider<global::FastRouting.My.MyProject.MyForms> m_MyFormsObjectProvider = new global::FastRouting.My.MyProject.ThreadSafeObjectProvider<global::FastRouting.My.MyProject.MyForms>();
        
        private static readonly global::FastRouting.My.MyProject.ThreadSafeObjectProvider<global::FastRouting.My.MyProject.MyWebServices> m_MyWebServicesObjectProvider = new global::FastRouting.My.MyProject.ThreadSafeObjectProvider<global::FastRouting.My.MyProject.MyWebServices>();
        
        /// <summary>
        /// MyGroupCollectionAttribute marks this class as the group for types derived from
        /// System.Windows.Forms.Form. It names Create__Instance__ and Dispose__Instance__ as the
        /// creation and disposal methods, and My.MyProject.Forms as the access path.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::Microsoft.VisualBasic.MyGroupCollectionAttribute("System.Windows.Forms.Form", "Create__Instance__", "Dispose__Instance__", "My.MyProject.Forms")]
        internal sealed class MyForms {
            
            /// <summary>
            /// Backing field for the frmAirwayInfo default instance, null until the property is
            /// first read. It is public, so code that assigns it directly skips both the setter's
            /// null-only rule and the disposal the setter performs.
            /// </summary>
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmAirwayInfo m_frmAirwayInfo;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmAPTWXNotam m_frmAPTWXNotam;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmAutorouteAddNew m_frmAutorouteAddNew;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmBase m_frmBase;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmCFMURouteAssistance m_frmCFMURouteAssistance;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmChooseConnAwy m_frmChooseConnAwy;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmChooseObject m_frmChooseObject;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmCommonAwy m_frmCommonAwy;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmCreateUserDefinedWaypoint m_frmCreateUserDefinedWaypoint;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmCSVViaNotViaAddNew m_frmCSVViaNotViaAddNew;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmDrawArc m_frmDrawArc;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmDrawRadial m_frmDrawRadial;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmDrawUsrDefinedWaypoint m_frmDrawUsrDefinedWaypoint;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmFindNAV m_frmFindNAV;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmMain m_frmMain;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmOptions m_frmOptions;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmRoute m_frmRoute;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmRoutes m_frmRoutes;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmSelectAirway m_frmSelectAirway;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmSelectFlightLevel m_frmSelectFlightLevel;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmSelectNav m_frmSelectNav;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmSelectRouteItems m_frmSelectRouteItems;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmShowActions m_frmShowActions;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmShowItems m_frmShowItems;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmShowRestrAreaTypes m_frmShowRestrAreaTypes;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmShowText m_frmShowText;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmSplash m_frmSplash;
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmStartAutoRoute m_frmStartAutoRoute;
            
            /// <summary>
            /// Per-thread set of form types whose construction is in progress; only the keys
            /// matter, and every value is null. Being static, it is shared by all form properties
            /// on a thread, and it stays null until the first form is created on that thread.
            /// </summary>
            [global::System.ThreadStaticAttribute()]
            private static global::System.Collections.Hashtable m_FormBeingCreated;
            
            /// <summary>
            /// Built by m_MyFormsObjectProvider on each thread's first read of Forms; it holds no
            /// forms until one of its properties is read.
            /// </summary>
            [global::System.Diagnostics.DebuggerHidden()]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public MyForms() {
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override bool Equals(object o) {
                // These overrides defer to object and add only the editor-browsing attribute.
                return base.Equals(o);
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override int GetHashCode() {
                return base.GetHashCode();
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            internal new global::System.Type GetType() {
                return typeof(global::FastRouting.My.MyProject.MyForms);
            }
            
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override string ToString() {
                return base.ToString();
            }
            
            /// <summary>
            /// Default-instance pattern shared by every form property below: the getter creates or
            /// reuses the form, and the setter accepts only null or the instance already held.
            /// </summary>
            public frmAirwayInfo frmAirwayInfo {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    // The result is stored back so the next read reuses it. Create__Instance__
                    // returns the same object while it is live, and a new one when the field is
                    // null or the form has been disposed.
                    this.m_frmAirwayInfo = Create__Instance__(this.m_frmAirwayInfo);
                    return this.m_frmAirwayInfo;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    // Assigning the value already held does nothing, including assigning null when
                    // no form exists. This check also ensures the field is non-null whenever
                    // Dispose__Instance__ runs below, because a null value gets past it only when
                    // the field holds a form.
                    if ((object.ReferenceEquals(value, this.m_frmAirwayInfo) == false)) {
                        if ((value != null)) {
                            // Any other non-null object is rejected: callers can release the
                            // current form but cannot swap in a form instance of their own.
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        // Disposes the stored form and clears the field through ref. Example:
                        // setting frmAirwayInfo to null while a form exists disposes that form,
                        // and the next read of frmAirwayInfo constructs a new one.
                        this.Dispose__Instance__(ref this.m_frmAirwayInfo);
                    }
                }
            }
            
            public frmAPTWXNotam frmAPTWXNotam {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    this.m_frmAPTWXNotam = Create__Instance__(this.m_frmAPTWXNotam);
                    return this.m_frmAPTWXNotam;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    if ((object.ReferenceEquals(value, this.m_frmAPTWXNotam) == false)) {
                        if ((value != null)) {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_frmAPTWXNotam);
                    }
                }
            }
            
            public frmAutorouteAddNew frmAutorouteAddNew {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    this.m_frmAutorouteAddNew = Create__Instance__(this.m_frmAutorouteAddNew);
                    return this.m_frmAutorouteAddNew;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    if ((object.ReferenceEquals(value, this.m_frmAutorouteAddNew) == false)) {
                        if ((value != null)) {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_frmAutorouteAddNew);
                    }
                }
            }
            
            /// <summary>
            /// frmBase, like every type here, must be a Form with a public parameterless
            /// constructor, because Create__Instance__ constrains T to Form and new().
            /// </summary>
            public frmBase frmBase {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    this.m_frmBase = Create__Instance__(this.m_frmBase);
                    return this.m_frmBase;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    if ((object.ReferenceEquals(value, this.m_frmBase) == false)) {
                        if ((value != null)) {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_frmBase);
                    }
                }
            }
            
            public frmCFMURouteAssistance frmCFMURouteAssistance {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    this.m_frmCFMURouteAssistance = Create__Instance__(this.m_frmCFMURouteAssistance);
                    return this.m_frmCFMURouteAssistance;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    if ((object.ReferenceEquals(value, this.m_frmCFMURouteAssistance) == false)) {
                        if ((value != null)) {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_frmCFMURouteAssistance);
                    }
                }
            }
            
            public frmChooseConnAwy frmChooseConnAwy {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    this.m_frmChooseConnAwy = Create__Instance__(this.m_frmChooseConnAwy);
                    return this.m_frmChooseConnAwy;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    if ((object.ReferenceEquals(value, this.m_frmChooseConnAwy) == false)) {
                        if ((value != null)) {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_frmChooseConnAwy);
                    }
                }
            }
            
            public frmChooseObject frmChooseObject {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    this.m_frmChooseObject = Create__Instance__(this.m_frmChooseObject);
                    return this.m_frmChooseObject;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    if ((object.ReferenceEquals(value, this.m_frmChooseObject) == false)) {
                        if ((value != null)) {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_frmChooseObject);
                    }
                }
            }
            
            public frmCommonAwy frmCommonAwy {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    this.m_frmCommonAwy = Create__Instance__(this.m_frmCommonAwy);
                    return this.m_frmCommonAwy;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    if ((object.ReferenceEquals(value, this.m_frmCommonAwy) == false)) {
                        if ((value != null)) {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_frmCommonAwy);
                    }
                }
            }
            
            public frmCreateUserDefinedWaypoint frmCreateUserDefinedWaypoint {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    this.m_frmCreateUserDefinedWaypoint = Create__Instance__(this.m_frmCreateUserDefinedWaypoint);
                    return this.m_frmCreateUserDefinedWaypoint;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    if ((object.ReferenceEquals(value, this.m_frmCreateUserDefinedWaypoint) == false)) {
                        if ((value != null)) {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_frmCreateUserDefinedWaypoint);
                    }
                }
            }
            
            /// <summary>
            /// If this form's constructor throws, the caller of this getter receives the exception
            /// from Create__Instance__. The backing field keeps its previous value, because the
            /// assignment never completes.
            /// </summary>
            public frmCSVViaNotViaAddNew frmCSVViaNotViaAddNew {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    this.m_frmCSVViaNotViaAddNew = Create__Instance__(this.m_frmCSVViaNotViaAddNew);
                    return this.m_frmCSVViaNotViaAddNew;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    if ((object.ReferenceEquals(value, this.m_frmCSVViaNotViaAddNew) == false)) {
                        if ((value != null)) {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_frmCSVViaNotViaAddNew);
                    }
                }
            }
            
            public frmDrawArc frmDrawArc {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    this.m_frmDrawArc = Create__Instance__(this.m_frmDrawArc);
                    return this.m_frmDrawArc;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    if ((object.ReferenceEquals(value, this.m_frmDrawArc) == false)) {
                        if ((value != null)) {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_frmDrawArc);
                    }
                }
            }
            
            public frmDrawRadial frmDrawRadial {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    this.m_frmDrawRadial = Create__Instance__(this.m_frmDrawRadial);
                    return this.m_frmDrawRadial;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    if ((object.ReferenceEquals(value, this.m_frmDrawRadial) == false)) {
                        if ((value != null)) {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_frmDrawRadial);
                    }
                }
            }
            
            public frmDrawUsrDefinedWaypoint frmDrawUsrDefinedWaypoint {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    this.m_frmDrawUsrDefinedWaypoint = Create__Instance__(this.m_frmDrawUsrDefinedWaypoint);
                    return this.m_frmDrawUsrDefinedWaypoint;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    if ((object.ReferenceEquals(value, this.m_frmDrawUsrDefinedWaypoint) == false)) {
                        if ((value != null)) {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_frmDrawUsrDefinedWaypoint);
                    }
                }
            }
            
            public frmFindNAV frmFindNAV {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    this.m_frmFindNAV = Create__Instance__(this.m_frmFindNAV);
                    return this.m_frmFindNAV;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    if ((object.ReferenceEquals(value, this.m_frmFindNAV) == false)) {
                        if ((value != null)) {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_frmFindNAV);
                    }
                }
            }
            
            /// <summary>
            /// Because both MyForms and the creation guard are per thread, a thread other than the
            /// one that first read frmMain gets a separate frmMain from this getter.
            /// </summary>
            public frmMain frmMain {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    this.m_frmMain = Create__Instance__(this.m_frmMain);
                    return this.m_frmMain;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    if ((object.ReferenceEquals(value, this.m_frmMain) == false)) {
                        if ((value != null)) {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_frmMain);
                    }
                }
            }
            
            public frmOptions frmOptions {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    this.m_frmOptions = Create__Instance__(this.m_frmOptions);
                    return this.m_frmOptions;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    if ((object.ReferenceEquals(value, this.m_frmOptions) == false)) {
                        if ((value != null)) {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_frmOptions);
                    }
                }
            }
            
            public frmRoute frmRoute {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    this.m_frmRoute = Create__Instance__(this.m_frmRoute);
                    return this.m_frmRoute;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    if ((object.ReferenceEquals(value, this.m_frmRoute) == false)) {
                        if ((value != null)) {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_frmRoute);
                    }
                }
            }
            
            public frmRoutes frmRoutes {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    this.m_frmRoutes = Create__Instance__(this.m_frmRoutes);
                    return this.m_frmRoutes;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    if ((object.ReferenceEquals(value, this.m_frmRoutes) == false)) {
                        if ((value != null)) {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_frmRoutes);
                    }
                }
            }
            
            public frmSelectAirway frmSelectAirway {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    this.m_frmSelectAirway = Create__Instance__(this.m_frmSelectAirway);
                    return this.m_frmSelectAirway;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    if ((object.ReferenceEquals(value, this.m_frmSelectAirway) == false)) {
                        if ((value != null)) {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_frmSelectAirway);
                    }
                }
            }
            
            /// <summary>
            /// Reading this property from inside frmSelectFlightLevel's own constructor throws
            /// InvalidOperationException, because that type is still listed in the per-thread
            /// creation table while its constructor runs.
            /// </summary>
            public frmSelectFlightLevel frmSelectFlightLevel {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    this.m_frmSelectFlightLevel = Create__Instance__(this.m_frmSelectFlightLevel);
                    return this.m_frmSelectFlightLevel;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    if ((object.ReferenceEquals(value, this.m_frmSelectFlightLevel) == false)) {
                        if ((value != null)) {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_frmSelectFlightLevel);
                    }
                }
            }
            
            public frmSelectNav frmSelectNav {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    this.m_frmSelectNav = Create__Instance__(this.m_frmSelectNav);
                    return this.m_frmSelectNav;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    if ((object.ReferenceEquals(value, this.m_frmSelectNav) == false)) {
                        if ((value != null)) {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_frmSelectNav);
                    }
                }
            }
            
            public frmSelectRouteItems frmSelectRouteItems {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    this.m_frmSelectRouteItems = Create__Instance__(this.m_frmSelectRouteItems);
                    return this.m_frmSelectRouteItems;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    if ((object.ReferenceEquals(value, this.m_frmSelectRouteItems) == false)) {
                        if ((value != null)) {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_frmSelectRouteItems);
                    }
                }
            }
            
            public frmShowActions frmShowActions {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    this.m_frmShowActions = Create__Instance__(this.m_frmShowActions);
                    return this.m_frmShowActions;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    if ((object.ReferenceEquals(value, this.m_frmShowActions) == false)) {
                        if ((value != null)) {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_frmShowActions);
                    }
                }
            }
            
            /// <summary>
            /// Reading frmShowItems only to test whether a form exists creates one as a side
            /// effect; check the backing field to see whether an instance is present.
            /// </summary>
            public frmShowItems frmShowItems {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    this.m_frmShowItems = Create__Instance__(this.m_frmShowItems);
                    return this.m_frmShowItems;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    if ((object.ReferenceEquals(value, this.m_frmShowItems) == false)) {
                        if ((value != null)) {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_frmShowItems);
                    }
                }
            }
            
            public frmShowRestrAreaTypes frmShowRestrAreaTypes {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    this.m_frmShowRestrAreaTypes = Create__Instance__(this.m_frmShowRestrAreaTypes);
                    return this.m_frmShowRestrAreaTypes;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    if ((object.ReferenceEquals(value, this.m_frmShowRestrAreaTypes) == false)) {
                        if ((value != null)) {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_frmShowRestrAreaTypes);
                    }
                }
            }
            
            public frmShowText frmShowText {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    this.m_frmShowText = Create__Instance__(this.m_frmShowText);
                    return this.m_frmShowText;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    if ((object.ReferenceEquals(value, this.m_frmShowText) == false)) {
                        if ((value != null)) {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_frmShowText);
                    }
                }
            }
            
            public frmSplash frmSplash {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    this.m_frmSplash = Create__Instance__(this.m_frmSplash);
                    return this.m_frmSplash;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    if ((object.ReferenceEquals(value, this.m_frmSplash) == false)) {
                        if ((value != null)) {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_frmSplash);
                    }
                }
            }
            
            /// <summary>
            /// Every form property reads and writes only its own backing field, so releasing one
            /// form leaves all the others untouched.
            /// </summary>
            public frmStartAutoRoute frmStartAutoRoute {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    this.m_frmStartAutoRoute = Create__Instance__(this.m_frmStartAutoRoute);
                    return this.m_frmStartAutoRoute;
                }
                [global::System.Diagnostics.DebuggerHidden()]
                set {
                    if ((object.ReferenceEquals(value, this.m_frmStartAutoRoute) == false)) {
                        if ((value != null)) {
                            throw new System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__(ref this.m_frmStartAutoRoute);
                    }
                }
            }
            
            /// <summary>
            /// Returns Instance unchanged when it is a live form. Otherwise it records T in the
            /// per-thread table and then constructs a new T, so re-entrant creation of the same
            /// form type on this thread is caught.
            /// </summary>
            [global::System.Diagnostics.DebuggerHidden()]
            private static T Create__Instance__<T>(T Instance) where T : global::System.Windows.Forms.Form, new() {
                // A disposed form counts as absent, so a form whose resources have been released
                // is replaced rather than handed back.
                if (((Instance == null) 
                            || Instance.IsDisposed)) {
                    if ((m_FormBeingCreated != null)) {
                        // A listed type means T's constructor, directly or indirectly, read the
                        // same default-instance property on this thread; throwing here stops
                        // endless recursion. A constructor may still create a different form type,
                        // because only T's own key is checked.
                        if (m_FormBeingCreated.ContainsKey(typeof(T))) {
                            throw new System.InvalidOperationException(Microsoft.VisualBasic.CompilerServices.Utils.GetResourceString("WinForms_RecursiveFormCreate"));
                        }
                    }
                    else {
                        // The first creation on a thread allocates the table; afterwards the table
                        // is kept and is empty between creations.
                        m_FormBeingCreated = new System.Collections.Hashtable();
                    }
                    // Hashtable.Add throws on a duplicate key, but the check above has already
                    // rejected that case, and a freshly allocated table is empty.
                    m_FormBeingCreated.Add(typeof(T), null);
                    try {
                        // In C#, new T() under a new() constraint goes through
                        // Activator.CreateInstance, which is why a constructor failure can arrive
                        // wrapped in TargetInvocationException.
                        return new T();
                    }
                    catch (global::System.Reflection.TargetInvocationException ex) when (ex.InnerException != null) {
                        // Unwraps the real cause: the new InvalidOperationException puts the inner
                        // message in its text and keeps the inner exception as its InnerException.
                        // A TargetInvocationException with no inner exception, and any other
                        // exception type, propagates unchanged.
                        throw new System.InvalidOperationException(Microsoft.VisualBasic.CompilerServices.Utils.GetResourceString("WinForms_SeeInnerException", new string[] {
                                        ex.InnerException.Message}), ex.InnerException);
                    }
                    finally {
                        // Runs after both success and failure, so a form type whose constructor
                        // threw can be tried again later instead of being reported as recursive
                        // from then on.
                        m_FormBeingCreated.Remove(typeof(T));
                    }
                }
                else {
                    return Instance;
                }
            }
            
            /// <summary>
            /// Expects a non-null instance, which the setters guarantee through their reference
            /// check before calling. Clearing through ref writes null into the caller's backing
            /// field.
            /// </summary>
            [global::System.Diagnostics.DebuggerHidden()]
            private void Dispose__Instance__<T>(ref T instance) where T : global::System.Windows.Forms.Form {
                instance.Dispose();
                instance = null;
            }
        }
        
        /// <summary>
        /// Group class for SoapHttpClientProtocol proxies; its helpers create an object when the
        /// field is null and clear it without disposing it.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::Microsoft.VisualBasic.MyGroupCollectionAttribute("System.Web.Services.Protocols.SoapHttpClientProtocol", "Create__Instance__", "Dispose__Instance__", "")]
        internal sealed class MyWebServices {
            
            [global::System.Diagnostics.DebuggerHidden()]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override bool Equals(object o) {
                return base.Equals(o);
            }
            
            [global::System.Diagnostics.DebuggerHidden()]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override int GetHashCode() {
                return base.GetHashCode();
            }
            
            [global::System.Diagnostics.DebuggerHidden()]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            internal new global::System.Type GetType() {
                return typeof(global::FastRouting.My.MyProject.MyWebServices);
            }
            
            [global::System.Diagnostics.DebuggerHidden()]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override string ToString() {
                return base.ToString();
            }
            
            [global::System.Diagnostics.DebuggerHidden()]
            private static T Create__Instance__<T>(T instance) where T : new() {
                if ((instance == null)) {
                    return new T();
                }
                else {
                    return instance;
                }
            }
            
            [global::System.Diagnostics.DebuggerHidden()]
            private void Dispose__Instance__<T>(ref T instance) {
                // Only resets the caller's field to default, which is null for reference types;
                // nothing is disposed, so the object keeps its resources until it is disposed
                // elsewhere or collected.
                instance = default(T);
            }
            
            [global::System.Diagnostics.DebuggerHidden()]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public MyWebServices() {
            }
        }
        
        /// <summary>
        /// Hands out one T per thread. The storage is a thread-static static field, so on a given
        /// thread it is shared by every provider object with the same T; MyProject uses one
        /// provider per distinct T, so each property gets its own slot.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Runtime.InteropServices.ComVisible(false)]
        internal sealed class ThreadSafeObjectProvider<T> where T : new() {
            
            /// <summary>
            /// Starts as default(T) on every thread. The field has no initializer because a
            /// ThreadStatic initializer would run only on the thread that runs the type's static
            /// initialization.
            /// </summary>
            [global::System.ThreadStaticAttribute()]
            private static T m_ThreadStaticValue;
            
            internal T GetInstance {
                [global::System.Diagnostics.DebuggerHidden()]
                get {
                    // Every T passed in this file is a class, so null here means the object has
                    // not yet been created on the current thread.
                    if ((MyProject.ThreadSafeObjectProvider<T>.m_ThreadStaticValue == null)) {
                        MyProject.ThreadSafeObjectProvider<T>.m_ThreadStaticValue = new T();
                    }
                    return MyProject.ThreadSafeObjectProvider<T>.m_ThreadStaticValue;
                }
            }
            
            /// <summary>
            /// The constructor stores nothing, so a provider built on one thread serves every
            /// thread, each with its own lazily created T.
            /// </summary>
            [global::System.Diagnostics.DebuggerHidden()]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            public ThreadSafeObjectProvider() {
            }
        }
    }
}
