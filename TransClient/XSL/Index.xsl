<?xml version="1.0" encoding="utf-8"?>
<!-- The protocol folder's index.xml: one row per archived protocol, linking the protocol file. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/VERZEICHNIS">
    <html>
      <head><title><xsl:value-of select="@NAME"/></title></head>
      <body>
        <h2><xsl:value-of select="@NAME"/></h2>
        <table border="1" cellpadding="3">
          <tr><th>Datum</th><th>Vorgang</th><th>Lauf</th><th>Info</th><th>Warnung</th><th>Fehler</th></tr>
          <xsl:for-each select="DATEI">
            <tr>
              <td><a href="{LINK}"><xsl:value-of select="DATUM"/></a></td>
              <td><xsl:value-of select="BEZEICHNUNG"/></td>
              <td><xsl:value-of select="@PROT_ID"/></td>
              <td><xsl:value-of select="INFO"/></td>
              <td><xsl:value-of select="WARNUNG"/></td>
              <td><xsl:value-of select="FEHLER"/></td>
            </tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
