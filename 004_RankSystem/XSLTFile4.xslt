<?xml version="1.0" encoding="utf-8"?>
<!-- A saved name="newsimpletable" report to rows of 关键词 and one rank per engine, each cell
     found by its header (baidu, so360, sogou, mbaidu, msogou, sm); a missing engine is empty. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/">
    <NewDataSet>
      <xsl:for-each select="//tr[position() &gt; 1]">
        <Table>
          <关键词><xsl:call-template name="cell"><xsl:with-param name="h" select="'关键词'"/></xsl:call-template></关键词>
          <baidu><xsl:call-template name="cell"><xsl:with-param name="h" select="'baidu'"/></xsl:call-template></baidu>
          <so360><xsl:call-template name="cell"><xsl:with-param name="h" select="'so360'"/></xsl:call-template></so360>
          <sogou><xsl:call-template name="cell"><xsl:with-param name="h" select="'sogou'"/></xsl:call-template></sogou>
          <mbaidu><xsl:call-template name="cell"><xsl:with-param name="h" select="'mbaidu'"/></xsl:call-template></mbaidu>
          <msogou><xsl:call-template name="cell"><xsl:with-param name="h" select="'msogou'"/></xsl:call-template></msogou>
          <sm><xsl:call-template name="cell"><xsl:with-param name="h" select="'sm'"/></xsl:call-template></sm>
        </Table>
      </xsl:for-each>
    </NewDataSet>
  </xsl:template>
  <xsl:template name="cell">
    <xsl:param name="h"/>
    <xsl:variable name="head" select="../tr[1]/td[normalize-space() = $h]"/>
    <xsl:if test="$head">
      <xsl:value-of select="td[count($head/preceding-sibling::td) + 1]"/>
    </xsl:if>
  </xsl:template>
</xsl:stylesheet>
