namespace com.quavanex.catjwsinfra.catjwsitools.frontend.java
{
	// The front end's entry points: the options of JavaFrontendSpec (-src adds the source parser)
	// and the parse of compiled interfaces, loaded by name, into one model.
	public partial class JavaFrontend
	{
		public override void setOptions(global::java.util.Map options)
		{
			global::java.util.Iterator i = options.entrySet().iterator();
			while (i.hasNext())
			{
				global::java.util.Map.Entry entry = (global::java.util.Map.Entry) i.next();
				_spec.addOption((System.String) entry.getKey(), entry.getValue());
			}
			_auto = "true".Equals(options.get(JavaFrontendSpec.AUTO_OPTION));
			if (options.get(JavaFrontendSpec.SRC_OPTION) != null)
			{
				_srcDirs.add(new global::java.io.File(options.get(JavaFrontendSpec.SRC_OPTION).ToString()));
				// With sources the interfaces get their parameter names, doc comments and location
				// from the source parser.
				if (_javaParser == null)
				{
					_javaParser = new com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser.ParserModel();
					_javaParser._parser = new com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser.JavaParser();
					_javaParser._srcDirs = _srcDirs;
					_commentParser = new com.quavanex.catjwsinfra.catjwsitools.frontend.javadoc.parser.CommentModel();
				}
			}
			if (options.get(JavaFrontendSpec.URL_OPTION) != null)
				_urls.add(options.get(JavaFrontendSpec.URL_OPTION));
		}

		public override com.quavanex.catjwsinfra.catjwsitools.model.IModel parse(System.String[] inputs)
		{
			if (_factory == null)
				_factory = new JavaFactory(_javaParser, _commentParser, _srcDirs);
			global::java.util.Set interfaces = new global::java.util.TreeSet();
			for (int i = 0; i < inputs.Length; i++)
			{
				global::java.lang.Class klass;
				try
				{
					klass = global::java.lang.Class.forName(inputs[i]);
				}
				catch (global::java.lang.ClassNotFoundException ex)
				{
					throw new com.quavanex.catjwsinfra.catjwsitools.frontend.FrontendException("JavaFrontend error: class " + inputs[i] + " not found");
				}
				interfaces.add(processInterface(klass));
			}
			return _factory.createModel(new javax.xml.@namespace.QName("model"), null, null, interfaces);
		}
	}
}
