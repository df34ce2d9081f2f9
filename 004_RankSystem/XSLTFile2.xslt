<?xml version="1.0" encoding="utf-8"?>
<!-- A saved name="newtable" report (RecordClass.WriteHtml) to rows of _关键词, 搜索引擎, 排名. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/">
    <NewDataSet>
      <xsl:for-each select="//tr[position() &gt; 1]">
        <Table>
          <_关键词><xsl:value-of select="td[2]"/></_关键词>
          <搜索引擎><xsl:value-of select="td[3]"/></搜索引擎>
          <排名><xsl:value-of select="td[4]"/></排名>
        </Table>
      </xsl:for-each>
    </NewDataSet>
  </xsl:template>
</xsl:stylesheet>
