/*
 * Builds web-service type descriptions (IType) from Java classes and caches them in a map keyed by
 * QName, so repeated requests for one QName yield one shared instance. The constructor seeds that
 * map with primitive, string, date-time and replica types and their one-dimensional arrays.
 * createType resolves anything else by reflection, turning holder classes into their value type,
 * arrays into ArrayType and JavaBeans into StructureType with one field per getter/setter pair.
 * getExternalName and getInternalName convert between Java class names and QNames, so createType
 * can load classes with Class.forName and recurse on element and property types. Replica types
 * read their schema through findXsd, which searches directories derived from the source
 * directories and the MkmkOS_VAR environment value.
 */
using System;
using System.Text;

using QName = javax.xml.@namespace.QName;

using com.quavanex.catjwsinfra.catjwsitools.model;
using com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl;
using com.quavanex.catjwsinfra.catjwsitools.frontend.javadoc;
using com.quavanex.catjwsinfra.catjwsitools.frontend.javadoc.parser;
using com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser;

using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend.java
{
   /// <summary>
   /// The JavaFactory class is a factory for creating IType instances
   /// from Java classes.
   /// <p>
   /// It also maintains a cache to store all the instances
   /// it has created using QName -> IType instance mapping.
   /// </p>
   /// </summary>
   public class JavaFactory : FactoryBase,IFactory
   {
       #region Fields _nativeTypes; _types; _javaParser; _commentParser; _srcDirs;
       /// <summary>
       /// Static map shared by all instances; getInternalName looks up an array's element type name
       /// here.
       /// </summary>
       private static global::java.util.Map _nativeTypes;
       /// <summary>
       /// Cache from a type QName to its IType. The constructor fills it with built-in types.
       /// createType adds each type it builds, storing arrays and beans before resolving their
       /// element or property types, so recursive references find the entry instead of looping.
       /// </summary>
       private global::java.util.Map _types;
       /// <summary>
       /// May be null. Then createType uses the module name framework and attaches no description,
       /// other comments, caaLevel or iid from source.
       /// </summary>
       private ParserModel _javaParser;
       /// <summary>
       /// Consulted only after _javaParser has returned a comment for a class or property, so it
       /// may be null when _javaParser is.
       /// </summary>
       private CommentModel _commentParser;
       /// <summary>
       /// Source directory paths, read as strings by findXsd to derive the directories it searches
       /// for replica schemas.
       /// </summary>
       public global::java.util.Set _srcDirs;
       #endregion ;

       #region method getExternalName
       /// <summary>
       /// Gives the QName of a Java class. Arrays recurse to the component type and add [] per
       /// level: int[][] becomes the QName of int with local part int[][], and the namespace comes
       /// from the innermost element.
       /// </summary>
       public static QName getExternalName(global::java.lang.Class klass)
       {
            if (klass.isArray())
            {
                 QName qname=getExternalName(klass.getComponentType());
                 return new QName(qname.getNamespaceURI(), qname.getLocalPart() + "[]");
            }

            // Non-array classes go straight through MainUtils.typeNameToQName on the Java class
            // name, the same key form the constructor uses for _types.
            return MainUtils.typeNameToQName(klass.getName());
       }
       #endregion;

       #region method getInternalName
       /// <summary>
       /// Turns a QName back into a name Class.forName accepts. Plain types keep their type name.
       /// Arrays become a descriptor such as [[Lcom.foo.Bar;, built from the dimension count and
       /// the element name.
       /// </summary>
       public static System.String getInternalName(QName qname)
       {
            System.String typeName=MainUtils.QNametoTypeName(qname);
            // Position of the first [; everything from here on is treated as pairs of [] suffixes.
            System.Int32  index=typeName.IndexOf ('[');

            if (index==-1)
            {
                 return typeName;
            }

            // One slot per [] pair. For int[][] the length is 7 and the index is 3, so (7 - 3) / 2
            // gives 2 dimensions.
            char[] arrayQualifier = new char[ (typeName.Length - index)/2];
            System.Int32 i = 0;

            for (i=0;i<arrayQualifier.Length;i++)
            {
                 arrayQualifier[i]='[';
            }

            System.String elementTypeName=typeName.Substring (0,index);
            // An element name found in _nativeTypes is replaced by its mapped value and written
            // bare. Any other name is wrapped as L, name, ; below.
            System.Boolean isition=_nativeTypes.containsKey(elementTypeName);
            if ( isition )
            {
                 elementTypeName=(System.String) _nativeTypes.get(elementTypeName);
            }

            // Starts the result with one [ per dimension; for com.foo.Bar[][] the final string is
            // [[Lcom.foo.Bar;.
            StringBuilder internalName=new StringBuilder ("".PadLeft(arrayQualifier.Length,'[')  );
            if (!isition)
            {
                 internalName.Insert ( internalName.Length,"L");
            }

            internalName.Insert ( internalName.Length,elementTypeName);

            if (!isition)
            {
                 internalName.Insert ( internalName.Length,";");
            }

            return internalName.ToString ();
       }
       #endregion;

       #region constructor JavaFactory
       /// <summary>
       /// Seeds _types before storing the parsers and source directories. Each seeded entry carries
       /// a java.type extension giving the Java type name and its default-value literal. It is
       /// keyed by the QName of that Java name, so createType finds it without reflection.
       /// </summary>
       public JavaFactory(ParserModel javaParser,CommentModel commentParser,global::java.util.Set srcDirs) 
       // throws FrontendException;
       {
            IType indecides;
            IType bytedata;
            IType shortform;
            IType intght;
            IType longition;
            IType floating;
            IType doubleitude;
            IType stringitude;
            IType didatetime;
            IReplicaType replicaType;
            global::java.util.List arrayDims;
            IArrayType booleanlocation;
            IArrayType byteration;
            IArrayType shorttitude;
            IArrayType intitude;
            IArrayType longland;
            IArrayType floatairfoil;
            IArrayType doublefoil;
            IArrayType stringairfoil;
            IArrayType datetimefoil;
            // A fresh cache per instance, so types built by one factory are not seen by another.
            _types = new global::java.util.HashMap();
             indecides =new TypeBase(IType.BOOLEAN_QNAME,"element type for the booleanArrayType complexType.",null);
             indecides.addExtension("java.type",new JavaType("boolean","false",indecides));
            _types.put(MainUtils.typeNameToQName("boolean"),indecides);

             bytedata =new TypeBase(IType.BYTE_QNAME);
             bytedata.addExtension("java.type",new JavaType("byte","(byte)0",bytedata));
            _types.put(MainUtils.typeNameToQName("byte"),bytedata);

             shortform =new TypeBase(IType.SHORT_QNAME,"element type for the shortArrayType complexType.",null);
             shortform.addExtension("java.type",new JavaType("short","(short)0",shortform));
            _types.put(MainUtils.typeNameToQName("short"),shortform);

             intght =new TypeBase(IType.INT_QNAME,"element type for the intArrayType complexType.",null);
             intght.addExtension("java.type",new JavaType("int","0",intght));
            _types.put(MainUtils.typeNameToQName("int"),intght);

             longition =new TypeBase(IType.LONG_QNAME,"element type for the longArrayType complexType.",null);
             longition.addExtension("java.type",new JavaType("long","0",longition));
            _types.put(MainUtils.typeNameToQName("long"),longition);

             floating =new TypeBase(IType.FLOAT_QNAME,"element type for the floatArrayType complexType.",null);
             floating.addExtension("java.type",new JavaType("float","0.0f",floating));
            _types.put(MainUtils.typeNameToQName("float"),floating);

             doubleitude =new TypeBase(IType.DOUBLE_QNAME,"element type for the doubleArrayType complexType.",null);
             doubleitude.addExtension("java.type",new JavaType("double","0.0",doubleitude));
            _types.put(MainUtils.typeNameToQName("double"),doubleitude);

             stringitude =new TypeBase(IType.STRING_QNAME,"element type for the stringArrayType complexType.",null);
             stringitude.addExtension("java.type",new JavaType("java.lang.String","null",stringitude));
            _types.put(MainUtils.typeNameToQName("java.lang.String"),stringitude);

             didatetime =new TypeBase(IType.DATETYPE_QNAME,"element type for the dateTimeArrayType complexType.",null);
             didatetime.addExtension("java.type",new JavaType("java.util.GregorianCalendar","null",didatetime));
            _types.put(MainUtils.typeNameToQName("java.util.GregorianCalendar"),didatetime);

             // The Replica class maps to an untyped replica type; createType builds named replica
             // types separately for plmdataset URIs.
             replicaType =new ReplicaType(IReplicaType.UNTYPED_QNAME,null,null);
             replicaType.addExtension("java.type",new JavaType("com.quavanex.catjsystem.catjsyreplica.Replica","null",replicaType));
            _types.put(MainUtils.typeNameToQName("com.quavanex.catjsystem.catjsyreplica.Replica"),replicaType);

             // Holds one entry per array dimension, matching the list createType builds for
             // reflected arrays. This single list is passed to every built-in array type below.
             arrayDims=new global::java.util.ArrayList();
             arrayDims.add ( new global::java.lang.Integer(System.Int32.MaxValue));

             // Each built-in array wraps the matching scalar type created above, so the array's
             // element and the scalar registration are the same instance.
             booleanlocation =new ArrayType(IArrayType.BOOLEANARRAY_QNAME,arrayDims,indecides,"booleanItem","Defines an array of boolean complexType for V5 web services.");
             booleanlocation.addExtension("java.type",new JavaType("boolean[]","null",booleanlocation));
            _types.put(MainUtils.typeNameToQName("boolean[]"),booleanlocation);

             // Unlike the other built-in arrays, byte[] is registered with no item name and no
             // description.
             byteration =new ArrayType(IArrayType.BYTEARRAY_QNAME,arrayDims,bytedata,null,null);
             byteration.addExtension("java.type",new JavaType("byte[]","null",byteration));
            _types.put(MainUtils.typeNameToQName("byte[]"),byteration);

             shorttitude =new ArrayType(IArrayType.SHORTARRAY_QNAME,arrayDims,shortform,"shortItem","Defines an array of short complexType for V5 web services.");
             shorttitude.addExtension("java.type",new JavaType("short[]","null",shorttitude));
            _types.put(MainUtils.typeNameToQName("short[]"),shorttitude);

             intitude =new ArrayType(IArrayType.INTARRAY_QNAME,arrayDims,intght,"intItem","Defines an array of int complexType for V5 web services.");
             intitude.addExtension("java.type",new JavaType("int[]","null",intitude));
            _types.put(MainUtils.typeNameToQName("int[]"),intitude);

             longland =new ArrayType(IArrayType.LONGARRAY_QNAME,arrayDims,longition,"longItem","Defines an array of long complexType for V5 web services.");
             longland.addExtension("java.type",new JavaType("long[]","null",longland));
            _types.put(MainUtils.typeNameToQName("long[]"),longland);

             floatairfoil =new ArrayType(IArrayType.FLOATARRAY_QNAME,arrayDims,floating,"floatItem","Defines an array of float complexType for V5 web services.");
             floatairfoil.addExtension("java.type",new JavaType("float[]","null",floatairfoil));
            _types.put(MainUtils.typeNameToQName("float[]"),floatairfoil);

             doublefoil =new ArrayType(IArrayType.DOUBLEARRAY_QNAME,arrayDims,doubleitude,"doubleItem","Defines an array of double complexType for V5 web services.");
             doublefoil.addExtension("java.type",new JavaType("double[]","null",doublefoil));
            _types.put(MainUtils.typeNameToQName("double[]"),doublefoil);

             stringairfoil =new ArrayType(IArrayType.STRINGARRAY_QNAME,arrayDims,stringitude,"stringItem","Defines an array of string complexType for V5 web services.");
             stringairfoil.addExtension("java.type",new JavaType("java.lang.String[]","null",stringairfoil));
            _types.put(MainUtils.typeNameToQName("java.lang.String[]"),stringairfoil);

             datetimefoil =new ArrayType(IArrayType.DATETIMEARRAY_QNAME,arrayDims,didatetime,"dateTimeItem","Defines an array of dateTime complexType for V5 web services.");
             datetimefoil.addExtension("java.type",new JavaType("java.util.GregorianCalendar[]","null",datetimefoil));
            _types.put(MainUtils.typeNameToQName("java.util.GregorianCalendar[]"),datetimefoil);

            _javaParser = javaParser;
            _commentParser = commentParser;
            _srcDirs = srcDirs;
       }
       #endregion;

       #region method createType
       /// <summary>
       /// Returns the cached type for the QName, or builds, caches and returns a new one. It throws
       /// FrontendException for a null name, a class that cannot be loaded, or a holder without
       /// getValue. It also throws for a bean lacking a public no-arg constructor, methods or
       /// properties.
       /// </summary>
       public virtual IType createType(QName typeName) 
       // throws FrontendException;
       {
            if (typeName == null)
            {
                 throw new FrontendException("Invalid type name");
            }

            // Cache hits, including the built-ins from the constructor, return at the end without
            // any reflection or file access.
            TypeBase type=(TypeBase) _types.get(typeName);

            if (type == null)
            {
                 System.String uri=typeName.getNamespaceURI();

                 // A URI such as "urn:com:quavanex:plmdataset:Part" leads to a lookup of
                 // "Part.xsd". The text after the last ':' names the schema file.
                 if (uri.StartsWith("urn:com:quavanex:plmdataset"))
                 {
                      // Replica types are built from the URI alone, without loading a Java class,
                      // and always map to the Replica Java class.
                      type=new ReplicaType 
                      (typeName,
                       null,
                       null
                       );
                      type.addExtension("java.type",new JavaType("com.quavanex.catjsystem.catjsyreplica.Replica","null",type));

                      // The schema lookup runs only when the new type reports a nonnegative caa
                      // level; otherwise the type is cached without a replica.
                      if ( type.getCaaLevel() >= 0 )
                      {
                           System.Int32 index=uri.LastIndexOf(':');

                           if (index != -1)
                           {
                                // A URI ending in a colon leaves an empty base, which skips the
                                // lookup and logs the create-type warning instead.
                                System.String uriBase=uri.Substring(1+index);

                                if (uriBase.Length>0)
                                {
                                     System.String replicaName=uriBase + ".xsd";

                                     // findXsd returns null when no candidate exists, which leads
                                     // to a warning below rather than an exception.
                                     global::java.io.File replicaFile=this.findXsd(replicaName);
                                     if (replicaFile!=null)
                                     {
                                         Replica replica = Replica.readFromXmlFile(replicaFile.getAbsolutePath());
                                         if (replica!=null)
                                         {
                                               // The replica is attached only when its name equals
                                               // the QName's local part; a schema holding a replica
                                               // with any other name is reported and ignored.
                                               if (typeName==null
                                                  || !typeName.getLocalPart().Equals(replica.getName()))
                                               {
                                                    MainUtils.trace.println (
                                                         "WARNING: Invalid Replica name:" + typeName.getLocalPart() 
                                                         +" in replica file:"
                                                         + replicaFile.getAbsolutePath());
                                               }
                                               else
                                               {
                                                    ((ReplicaType)type).setReplica (replica);
                                               }
                                         }
                                         else
                                         {
                                              MainUtils.trace.println ("WARNING: Unable to parse Replica xsd:" + replicaFile.getAbsolutePath() );
                                         }
                                    }
                                    else
                                    {
                                         MainUtils.trace.println ("WARNING: Unable to find Replica xsd:" + replicaName );
                                    }
                               }
                               else
                               {
                                    MainUtils.trace.println ("WARNING: Unable to create Replica type:" + typeName );
                               }
                          }
                          else
                          {
                               MainUtils.trace.println ("WARNING: Invalid replica URI:" 
                                    + uri + " for type:" 
                                    + typeName );
                          }
                      }
                      // Cached whether or not a replica was attached, so a failed lookup is not
                      // retried for this QName.
                      _types.put(typeName,type);

                 }
                 else
                 {
                      global::java.lang.Class klass=null;

                      try
                      {
                           // getInternalName supplies the descriptor form needed for arrays; for
                           // plain names it is the type name itself.
                           klass=global::java.lang.Class.forName (getInternalName(typeName));
                      }
                      catch ( global::java.lang.ClassNotFoundException e)
                      {
                           throw new FrontendException ("Unable to find class " + typeName, e);
                      }

                      // Holder subclasses are not modelled themselves: the type of their public
                      // no-arg getValue result is returned instead. Nothing is cached under the
                      // holder's own QName, so each request repeats this reflection.
                      if (global::java.lang.Class.FromType (typeof(com.quavanex.catjwsinfra.catjwsitype.Holder)).isAssignableFrom(klass))
                      {
                           global::java.lang.reflect.Method method=null;
                           try
                           {
                                method = klass.getMethod ("getValue", new global::java.lang.Class[0] );
                           }
                           catch ( global::java.lang.NoSuchMethodException e)
                           {
                                throw new FrontendException ("The "+klass+" holder class is invalid", e);
                           }

                           return createType(getExternalName(method.getReturnType()));
                      }

                      // Counts dimensions while walking to the innermost component class, then
                      // names the type after the element. An element QName with local part Bar and
                      // two dimensions gives BarArrayArrayType.
                      if (klass.isArray())
                      {
                           global::java.util.List dimensions=new global::java.util.ArrayList ();
                           global::java.lang.Class jobs=klass;

                           while ( jobs.isArray() )
                           {
                                dimensions.add ( new global::java.lang.Integer(System.Int32.MaxValue));
                                jobs=jobs.getComponentType();
                           }
                           QName qName=MainUtils.typeNameToQName(jobs.getName());
                           StringBuilder retval = new StringBuilder();
                           retval.Append(qName.getLocalPart());
                           for (int i=0; i< dimensions.size() ; i=i+1)
                                retval.Append("Array");
                           retval.Append("Type");

                           System.String moduleName="framework";

                           ParserResult pr=null;
                           if (_javaParser!=null)
                           {
                                // With a parser, the module is the first element of the location
                                // of the element class's source file; without one, the namespace
                                // uses framework.
                                pr=_javaParser.parseClass (jobs.getName());
                                System.String[] loc=JavaFrontend.getV5Location (pr.getFile());
                                moduleName=loc[0];
                           }

                           QName typeQName=new QName (Namespaces.getXsdNamespace(moduleName), retval.ToString ());
                           ArrayType retour = new ArrayType 
                           (typeQName,
                            dimensions,
                            "Item");
                           // The java.type extension records the requested Java name, such as
                           // com.foo.Bar[][], with null as the default literal.
                           retour.addExtension("java.type",new JavaType(MainUtils.QNametoTypeName(typeName),"null",retour));

                           // Stored before the element type is resolved, so an element type that
                           // refers back to this array QName gets this instance.
                           _types.put(typeName,retour);


                           // Recursive call that resolves or builds the element type, which may
                           // itself be a bean, replica or built-in.
                           IType elementType=createType(qName);
                           retour.setElementType (elementType);

                           type=retour;

                      }
                      else
                      {
                           //
                           // Make sure it has a no-arg constructor
                           //

                           try
                           {
                                // getConstructor finds only public constructors, so a bean whose
                                // only no-arg constructor is non-public is rejected too.
                                klass.getConstructor (new global::java.lang.Class[0] );
                           }
                           catch ( global::java.lang.NoSuchMethodException e)
                           {
                                throw new FrontendException ("Bean "+klass+" does not have a no-arg constructor", e);
                           }

                           //
                           // Collect all matching pairs of getters/setters
                           //

                           global::java.lang.reflect.Method[] methods=klass.getMethods();

                           // getMethods lists public methods including inherited ones, so getClass
                           // from Object is among the candidates. It is dropped later unless the
                           // bean defines a matching setClass.
                           if (methods==null 
                                || methods.Length==0)
                           {
                                throw new FrontendException ("Bean "+klass+" does not have any method");
                           }

                           // Keyed by name only: overloads collapse to whichever method getMethods
                           // lists last, and only that one is checked as the setter.
                           global::java.util.Map methodMap=new global::java.util.HashMap (methods.Length);
                           global::java.util.List properties=new global::java.util.ArrayList ();

                           for (int i=0;i<methods.Length;i=i+1)
                           {
                                methodMap.put(methods[i].getName(),methods[i]);
                           }

                           // A getter becomes a property only if it starts with get or is and
                           // takes no arguments. An is getter must also return primitive boolean.
                           // There must be a set method with the same suffix taking exactly one
                           // parameter of the getter's return type. getName() with setName(String)
                           // qualifies; getName() with setName(Object) does not.
                           for (int i=0;i<methods.Length;i=i+1)
                           {
                                System.String name=methods[i].getName();
                                System.String prefix="get";
                                if (!name.StartsWith ("get"))
                                {
                                     prefix="is";
                                     if (!name.StartsWith ("is"))
                                     {
                                          continue;
                                     }
                                }
                                // This first holds the getter's parameters; it is reused for the
                                // setter's parameters below.
                                global::java.lang.Class[] setterParams=methods[i].getParameterTypes();

                                if (setterParams != null 
                                    && setterParams.Length != 0)
                                {
                                     continue;
                                }

                                if (prefix.Equals ("is") 
                                    && !methods[i].getReturnType().Equals (global::java.lang.Boolean.TYPE))
                                {
                                     continue;
                                }
                                global::java.lang.reflect.Method setter=(global::java.lang.reflect.Method) methodMap.get("set"+methods[i].getName().Substring (prefix.Length));
                                if (setter==null)
                                {
                                     continue;
                                }
                                setterParams=setter.getParameterTypes();
                                if (setterParams == null 
                                    || setterParams.Length != 1 
                                    || !setterParams[0].Equals (methods[i].getReturnType()))
                                {
                                     continue;
                                }

                                properties.add (new Properties (this, methods[i], setter));
                           }

                           // A bean with a no-arg constructor but no qualifying pair is rejected
                           // rather than modelled as an empty structure.
                           if (properties.size()==0)
                           {
                                throw new FrontendException ("Bean "+klass+" does not have any properties");
                           }

                           //
                           // Find the local name of the bean and use it as
                           // the QName for the complexType
                           //

                           System.String complexTypeName=typeName.getLocalPart ();

                           //
                           // Find the comment for the class and create a type for it
                           //

                           ParserResult pr=null;
                           // Defaults used when no parser is available; a parser replaces both
                           // from the location of the class's source file.
                           System.String moduleName="framework";
                           System.String packageName="moduleName";
                           System.String description=null;

                           global::java.util.List otherComments=null;
                           // Without a class comment the structure gets caaLevel -1 and no iid,
                           // description or other comments.
                           System.Int32 caaLevel=-1;
                           GUID iid=null;

                           if (_javaParser!=null)
                           {
                                pr=_javaParser.parseClass (MainUtils.QNametoTypeName(typeName));
                                System.String[] loc = JavaFrontend.getV5Location (pr.getFile());
                                moduleName=loc[0];
                                packageName=loc[1];
                                // The class comment is looked up by the fully qualified Java class
                                // name.
                                System.String comment = pr.getComment(klass.getName());
                                if (comment!=null)
                                {
                                     CommentResult cr = _commentParser.parseComment (comment);
                                     description = cr.getDescription();
                                     otherComments = cr.getOtherComments ();
                                     caaLevel = cr.getCaaLevel();
                                     iid = cr.getIid();
                                }
                           }

                           // The complexType keeps the requested QName's local part but is placed
                           // in the XSD namespace of the module.
                           QName typeQName=new QName 
                                (Namespaces.getXsdNamespace(moduleName),
                                 complexTypeName);

                           StructureType retour = new StructureType (typeQName,
                                                          description,
                                                          otherComments,
                                                          caaLevel
                                                          );
                           retour.addExtension("java.type",new JavaType(klass.getName(),"null",retour,iid));
                           // Records the module and package taken from the source location, or the
                           // defaults when there is no parser.
                           retour.addExtension("java.v5location",new V5LocationInfo(moduleName,packageName,retour));

                           // Cached before the fields are built, so a property whose type is this
                           // bean resolves to the same StructureType instead of recursing without
                           // end.
                           _types.put(typeName,retour);

                           //
                           // Create fields for each property
                           // NOTE: each getter is guaranteed to be prefixed by get or is.
                           //

                           global::java.util.List fields = new global::java.util.ArrayList();
                           // Fields follow the order of the properties list, which follows
                           // getMethods order.
                           for (int i=0;i<properties.size();i=i+1)
                           {
                                Properties pair = (Properties) properties.get(i);
                                System.String name = pair.getter.getName();
                                System.String propName="get";
                                if (!name.StartsWith("get"))
                                {
                                     propName="is";
                                     if (!name.StartsWith("is"))
                                     {
                                          continue;
                                     }
                                }
                                // The property name keeps the getter's capitalisation: getName
                                // gives Name and isActive gives Active.
                                propName=name.Substring (propName.Length);

                                System.String fieldDescription=null;
                                otherComments=null;
                                QName externalName = null;
                                
                                if (pr!=null)
                                {
                                     // Property comments are keyed as the class name, then ._,
                                     // then the property name, such as com.foo.Bar._Name.
                                     System.String comment2=pr.getComment(klass.getName() +"._"+ propName);
                                     if (comment2!=null)
                                     {
                                          CommentResult cr = _commentParser.parseComment (comment2);
                                          fieldDescription = cr.getDescription();
                                          otherComments=cr.getOtherComments();
                                          // The parsed comment may name a replica QName under _
                                          // plus the property name. That QName overrides the type
                                          // derived from the getter's return type.
                                          externalName=(QName)cr.getReplicas().get("_"+propName);
                                     }
                                }

                                if (externalName==null)
                                {
                                     // Without an override, the field type comes from the getter's
                                     // Java return type, so a property of type int[] reuses the
                                     // built-in int array.
                                     externalName = getExternalName(pair.getter.getReturnType());
                                }

                                IType jdata=createType(externalName);
                                // Field QNames are built from the local name alone, so they carry
                                // no namespace.
                                IField fd = base.createField(new QName(propName),fieldDescription,otherComments,jdata);
                                fields.add (fd);
                           }
                           retour.setFields (fields);

                           type = retour;
                      }
                 }
            }

            return type;
       }
       #endregion ;

       #region method findXsd
       /// <summary>
       /// Searches two sets of directories derived from _srcDirs and returns the matching file or
       /// null. A match in the second, MkmkOS_VAR-based search replaces one from the first.
       /// </summary>
       public virtual global::java.io.File findXsd(System.String xsdName) 
       // throws FrontendException;
       {
            global::java.io.File foundXsd=null;

            global::java.util.Set plmRepositories = new global::java.util.HashSet();
            global::java.util.Set cnextSetting = new global::java.util.HashSet();
            global::java.util.Iterator enumerator=_srcDirs.iterator();

            while ( enumerator.hasNext() )
            {
                // Each path is walked upward: for /ws/Fw/Mod/src the first search root is /ws/Fw
                // and the second is /ws. An entry with too few parent levels contributes nothing
                // to that level.
                global::java.io.File srcDir=new global::java.io.File((System.String) enumerator.next());

                System.String srcDir1Str = srcDir.getParent();

            	if (srcDir1Str!=null)
                {
                     System.String plmStr = new global::java.io.File(srcDir1Str).getParent();
            		if (plmStr != null)
                    {
                         global::java.io.File plm = new global::java.io.File (plmStr);
            			// Sets drop duplicates, so source directories sharing an ancestor lead to
            			// one search of that directory.
            			if (!plmRepositories.contains (plm))
                        {
                             plmRepositories.add(plm);
            			}

                        System.String cnextParentStr = new global::java.io.File(plmStr).getParent();
                        if (cnextParentStr != null)
                        {
                             global::java.io.File cnextDir = new global::java.io.File (cnextParentStr);

            				if (!cnextSetting.contains (cnextDir))
                            {
                                 cnextSetting.add (cnextDir);
            				}
            			}
            		}
            	}
            }

            StringBuilder temp = new StringBuilder();

            temp.Append(global::java.io.File.separator);
            temp.Append("CNext");
            temp.Append(global::java.io.File.separator);
            temp.Append("resources");
            temp.Append(global::java.io.File.separator);
            temp.Append("xsd");
            temp.Append(global::java.io.File.separator);
            temp.Append(xsdName);
            // First candidate path, relative to each repository: CNext, resources, xsd, then the
            // file name.
            System.String fileName = temp.ToString();

            global::java.util.Iterator valueEnumerator = plmRepositories.iterator ();

            // Stops at the first repository holding the file; with several hits, the winner
            // follows HashSet iteration order.
            while ( valueEnumerator.hasNext() )
            {
                global::java.io.File foundfile = new global::java.io.File ((global::java.io.File) valueEnumerator.next(), fileName);
            	if (foundfile.exists())
                {
            		foundXsd = foundfile;
            		break;
            	}
            }

            // Clears the builder so the second relative path can be assembled in it.
            temp.Length = 0;
            temp.Append(global::java.io.File.separator);

            // The environment comes from the current CATServiceUtilities instance; a null
            // environment is treated like a missing value.
            CATEnvironment env = CATServiceUtilities.getInstance () .getCurrentEnvironment ();
            System.String VAR = null;

            if (env!=null)
            {
                 VAR = env.getValue ("MkmkOS_VAR", null);
            }

            // Without the environment value the second search is skipped, and the first search's
            // result is returned, possibly null.
            if (VAR==null)
            {
                 MainUtils.trace.println("WARNING: MkmkOS_var is not defined / Unable to validate input replica tags");
                 return foundXsd;
            }

            temp.Append(VAR);
            temp.Append(global::java.io.File.separator);
            temp.Append("resources");
            temp.Append(global::java.io.File.separator);
            temp.Append("xsd");
            temp.Append(global::java.io.File.separator);
            temp.Append(xsdName);

            fileName = temp.ToString();

            valueEnumerator = cnextSetting.iterator ();

            // Each second-stage root gets the MkmkOS_VAR value, resources, xsd and the file name
            // appended; a hit here overrides any first-stage result.
            while ( valueEnumerator.hasNext() )
            {
                 global::java.io.File foundfile = new global::java.io.File ((global::java.io.File) valueEnumerator.next(), fileName);

                if (foundfile.exists()){
                    foundXsd = foundfile;
                    break;
                }
            }

            // Null when neither search found the file; createType then logs a warning.
            return foundXsd;

       }
       #endregion ;

       #region Inner type Properties
       /// <summary>
       /// Pairs a bean getter with its matching setter, along with the factory that built the pair.
       /// createType reads the getter to name each field and choose its type.
       /// </summary>
       public class Properties : System.Object
       {
           #region Fields theJavaFactory; getter; setter;
           public global::java.lang.reflect.Method getter = null ;
           public global::java.lang.reflect.Method setter = null ;
           private JavaFactory theJavaFactory ;
           #endregion ;

           #region constructor Properties
           public Properties (JavaFactory javaFactory, global::java.lang.reflect.Method getter,
                                   global::java.lang.reflect.Method setter) 
           {
                this.theJavaFactory = javaFactory ;
                this.getter=getter;
                this.setter=setter;
           }
           #endregion ;

       }
       #endregion

   }
}
