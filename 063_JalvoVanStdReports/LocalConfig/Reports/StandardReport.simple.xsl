<?xml version="1.0" encoding="utf-8"?>
<!-- Shows a standard report (the XML a report writes: one element a row, named by its table) as HTML: one table each, titled by its name. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" />
  <xsl:template match="/*">
    <html>
      <head><title><xsl:value-of select="translate(local-name(), '_', ' ')" /></title></head>
      <body style="font-family: Tahoma, sans-serif; font-size: 9pt">
        <img src="PLMDB_Report_Logo.bmp" alt="" />
        <xsl:for-each select="*[not(local-name() = local-name(preceding-sibling::*[1]))]">
          <xsl:variable name="table" select="local-name()" />
          <h3><xsl:value-of select="$table" /></h3>
          <table border="1" cellspacing="0" cellpadding="2">
            <tr><xsl:for-each select="*"><th><xsl:value-of select="local-name()" /></th></xsl:for-each></tr>
            <xsl:for-each select=". | following-sibling::*[local-name() = $table]">
              <tr><xsl:for-each select="*"><td><xsl:value-of select="." /></td></xsl:for-each></tr>
            </xsl:for-each>
          </table>
        </xsl:for-each>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
