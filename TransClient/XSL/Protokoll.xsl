<?xml version="1.0" encoding="utf-8"?>
<!-- One archived protocol: each action with its header, lines and footer. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/PROTOKOLL">
    <html>
      <head><title><xsl:value-of select="@ART"/></title></head>
      <body>
        <p><a href="index.xml">Übersicht</a></p>
        <h2><xsl:value-of select="@ART"/> (Lauf <xsl:value-of select="@LAUFID"/>)</h2>
        <xsl:for-each select="AKTION">
          <h3><xsl:value-of select="@NAME"/></h3>
          <p><xsl:value-of select="KOPF/BESCHREIBUNG"/><br/><xsl:value-of select="KOPF/DATUM"/></p>
          <table border="1" cellpadding="3">
            <tr><th>Nr.</th><th>Status</th><th>Meldung</th></tr>
            <xsl:for-each select="BODY/ZEILE">
              <tr>
                <td><xsl:value-of select="@POS"/></td>
                <td><xsl:value-of select="@STATUS"/></td>
                <td><pre><xsl:value-of select="."/></pre></td>
              </tr>
            </xsl:for-each>
          </table>
          <p><xsl:value-of select="FUSS"/> Fehler: <xsl:value-of select="FUSS/@FEHLER"/></p>
        </xsl:for-each>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
