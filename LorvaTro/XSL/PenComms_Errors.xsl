<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" indent="yes"/>
  <xsl:template match="/*">
    <html>
      <head><title><xsl:value-of select="Title"/></title></head>
      <body>
        <h1><xsl:value-of select="Title"/></h1>
        <p><xsl:value-of select="Company"/> - <xsl:value-of select="LastReportRunDate"/></p>
        <table border="1">
          <tr><th>Employee No</th><th>Name</th><th>Error</th></tr>
          <xsl:for-each select="ErrorEntity">
            <tr>
              <td><xsl:value-of select="EmployeeNo"/></td>
              <td><xsl:value-of select="Name"/></td>
              <td><xsl:value-of select="Description"/></td>
            </tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
