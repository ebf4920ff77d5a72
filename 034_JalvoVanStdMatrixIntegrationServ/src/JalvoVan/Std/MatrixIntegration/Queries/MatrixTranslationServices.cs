/*
 * Translates names, patterns and values from the matrix side into the schema terms used to build
 * queries, reading class and attribute data through a schema mapper. Each lookup asks the provider
 * for a mapper instance on every call, so this object caches no mapping state. Classes are found
 * by SmName or by mapped name. Several lookups return null when the class or attribute is missing,
 * and callers use that null to skip a class or drop a condition. Name, owner and revision patterns
 * pass through unchanged. Value patterns get % replaced by *, and values for date attributes are
 * reparsed and reformatted.
 */
using System;
using JalvoVan.Std.MatrixIntegration.SchemaMappings;
using JalvoVan.Std.MatrixIntegration.ServiceAdapter;
using System.Collections.Generic;

namespace JalvoVan.Std.MatrixIntegration.Queries
{
    public class MatrixTranslationServices : IMatrixTranslationServices
    {
        /// <summary>
        /// Source of the schema mapper; set once in a constructor and asked for a mapper instance
        /// at the start of each lookup.
        /// </summary>
        private ISchemaMapperProvider m_schemaMapperProvider;

        /// <summary>
        /// Uses a new SchemaMapperProvider, so code that needs a different mapping source must use
        /// the other constructor.
        /// </summary>
        public MatrixTranslationServices() : this(new SchemaMapperProvider())
        {

        }


        public MatrixTranslationServices(ISchemaMapperProvider SchemaProvider)
        {
            m_schemaMapperProvider = SchemaProvider;
        }
        
        #region IMatrixTranslationServices Members

        /// <summary>
        /// Maps four matrix attribute names, compared without case, to fixed schema names; for
        /// example "Modified" gives "MODIFICATION_DATE". Any other name returns null, which tells
        /// the caller to look the attribute up by its mapped name instead.
        /// </summary>
        private string GetRealAttributeNameForJalvoVan(string attributeName)
        {
            switch (attributeName.ToLower())
            {
                case "current":
                    return "STATE";
                case "description":
                    return "TDM_DESCRIPTION";
                case "originated":
                    return "CREATION_DATE";
                case "modified":
                    return "MODIFICATION_DATE";
            }
            return null;
        }

        /// <summary>
        /// The class is found by SmName. The attribute is found by its fixed schema name or, for
        /// other names, by mapped name. Binary attributes are treated as not found, so the
        /// converter drops a where condition on one rather than sending it to the query.
        /// </summary>
        public ISchemaAttribute GetSchemaAttributeForMatrixAttribute(string stClassName, string matrixAttributeName)
        {
            ISchemaMapper mapper = m_schemaMapperProvider.GetSchemaMapperInstance();
            ISchemaClass schemaClass = mapper.GetClassBySmName(stClassName);

            ISchemaAttribute returnedAttribute;
            string realAttributeName = GetRealAttributeNameForJalvoVan(matrixAttributeName);
            if (realAttributeName == null)
            {
                returnedAttribute = schemaClass.GetAttributeByMappedName(matrixAttributeName);
            }
            else
            {
                returnedAttribute = schemaClass.GetAttributeBySmName(realAttributeName);
            }
            if (returnedAttribute != null)
            {
                if (returnedAttribute.Type == ExposedAttributeTypeEnum.ATTTYPE_BINARY)
                {
                    return null;
                }
                return returnedAttribute;
            }
            return null;
        }

        /// <summary>
        /// Looks first for a class and then for a link class with that SmName. Returns null when
        /// neither exists or when a class has no basic attribute fields; a link with no fields
        /// yields an empty array instead.
        /// </summary>
        public string[] GetBasicAttributesNames(string className)
        {
            ISchemaMapper mapper = m_schemaMapperProvider.GetSchemaMapperInstance();
            string[] basicAttributes = null;
            ISchemaClass currentClass = mapper.GetClassBySmName(className);
            if (currentClass != null)
            {
                if (currentClass.BasicAttributeFields.Count > 0)
                {
                    basicAttributes = currentClass.BasicAttributeFields.ToArray();
                }
            }
            else
            {
                ISchemaLink schemaLink = mapper.GetLinkClassBySmName(className, false);
                if (schemaLink != null)
                {
                    basicAttributes = schemaLink.BasicAttributeFields.ToArray();
                }
            }
            if (basicAttributes == null)
            {
                return null;
            }
            // Removes duplicates but keeps the order in which names are first seen; for example
            // [A, B, A] gives [A, B].
            List<string> basicAttributesList = new List<string>();
            foreach (string basicAttribute in basicAttributes)
            {
                if (!basicAttributesList.Contains(basicAttribute))
                {
                    basicAttributesList.Add(basicAttribute);
                }
            }

            return basicAttributesList.ToArray();
        }

        /// <summary>
        /// Returns null when no class has this SmName, otherwise the class's name attribute fields
        /// as a new array.
        /// </summary>
        public string[] GetNameAttributeNames(string SmClassName)
        {
            ISchemaMapper mapper = m_schemaMapperProvider.GetSchemaMapperInstance();
            string[] nameFields = null;
            ISchemaClass schemaClass = mapper.GetClassBySmName(SmClassName);
            if (schemaClass != null)
            {
                nameFields = schemaClass.NameAttributeFields.ToArray();
            }
            return nameFields;
        }

        public string GetOwnerAttributeName(string className)
        {
            return null;
        }

        /// <summary>
        /// Only an attribute whose SmName is "REVISION" counts, and its SmName is what is returned.
        /// The result is therefore either "REVISION" or null when the class or attribute is
        /// missing.
        /// </summary>
        public string GetRevisionAttributeName(string SmClassName)
        {
            ISchemaMapper mapper = m_schemaMapperProvider.GetSchemaMapperInstance();
            string revisionAttribute = null;
            ISchemaClass schemaClass = mapper.GetClassBySmName(SmClassName);
            if (schemaClass != null)
            {
                ISchemaAttribute attribute = schemaClass.GetAttributeBySmName("REVISION");
                if (attribute != null)
                {
                    revisionAttribute = attribute.SmName;
                }
            }
            return revisionAttribute;
        }

        /// <summary>
        /// Reverse lookup: finds the class whose mapped name equals the matrix name and returns its
        /// SmName, or null when none matches.
        /// </summary>
        public string GetJalvoVanClassName(string matrixClassName)
        {
            ISchemaMapper mapper = m_schemaMapperProvider.GetSchemaMapperInstance();
            string foundClassName = null;
            ISchemaClass schemaClass = mapper.GetClassByMappedName(matrixClassName);
            if (schemaClass != null)
            {
                foundClassName = schemaClass.SmName;
            }
            return foundClassName;
        }

        /// <summary>
        /// Lists every mapped class name; the converter matches its type pattern against these.
        /// </summary>
        public string[] GetAllMatrixClassNames()
        {
            ISchemaMapper mapper = m_schemaMapperProvider.GetSchemaMapperInstance();
            return mapper.GetAllMappedClassNames().ToArray();
        }

        /// <summary>
        /// Name, owner and revision patterns are returned unchanged. The % to * replacement for
        /// names happens later, in CreateNameCondition.
        /// </summary>
        public string GetJalvoVanPatternForName(string matrixNamePattern)
        {
            return matrixNamePattern;
        }

        public string GetJalvoVanPatternForOwner(string matrixOwnerPattern)
        {
            return matrixOwnerPattern;
        }

        public string GetJalvoVanPatternForRevision(string matrixRevisionPattern)
        {
            return matrixRevisionPattern;
        }

        /// <summary>
        /// Without an attribute, or for a non-date attribute, the value only has % replaced by *.
        /// For a date attribute the text is parsed and written back in the current culture's
        /// default format.
        /// </summary>
        public string GetJalvoVanPatternForValue(ISchemaAttribute schemaAttribute, string matrixValue)
        {
            string retValue;
            if (schemaAttribute == null)
            {
                retValue = FormatGeneralPatternValue(matrixValue);
            }
            else if (schemaAttribute.Type == ExposedAttributeTypeEnum.ATTTYPE_DATE)
            {
                // Parsing uses US conventions whatever the machine culture, so "03/04/2020" reads
                // as March 4. Text that is not a date throws FormatException. NoCurrentDateDefault
                // gives a time-only value the date 1/1/0001 instead of today.
                IFormatProvider dateProvider = new System.Globalization.CultureInfo("en-US", true);
                retValue = DateTime.Parse(matrixValue, dateProvider, System.Globalization.DateTimeStyles.NoCurrentDateDefault).ToString();
            }
            else
            {
                retValue = FormatGeneralPatternValue(matrixValue);
            }
            return retValue;
        }

        /// <summary>
        /// Turns % wildcards into *; for example "AB%C%" becomes "AB*C*". A lone "%" becomes "*",
        /// which callers treat as no condition.
        /// </summary>
        private string FormatGeneralPatternValue(string patternValue)
        {
            return patternValue.Replace('%', '*');
        }

        #endregion 
    }
}
