/*
 * COM-visible enumerations for the provider API: the column type codes used by attributes and
 * records, and the prompt modes that Connect accepts.
 */
using System;
using System.Runtime.InteropServices;

////used in provider API
namespace JalvoVan.Std.ReportConnector.OleDbProvider {
    [ComVisible(true)]
    [Guid("F8E3B637-8128-44f6-B717-0ADAA03F0795")]
    public enum ProviderAttributeTypes {
        String = 130,
        Integer = 3,
        Double = 5,
        Short = 2,
        Bool = 11,
        Date = 7,
        TimeSpan = 5,
        ObjectIdentifier = 129,
        Blob = 128
    }

    [ComVisible(true)]
    [Guid("0555901F-8C01-4c01-8490-FA1F4CD814F5")]
    public enum ePrompt {
        DBPROMPT_PROMPT = 0x1,
        DBPROMPT_COMPLETE = 0x2,
        DBPROMPT_COMPLETEREQUIRED = 0x3,
        DBPROMPT_NOPROMPT = 0x4
    }

}
