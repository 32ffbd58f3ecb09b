<?xml version="1.0" encoding="utf-8"?>
<!-- Stands in for the phone's XAML compiler: turns a page's .xaml into the partial class that
     the phone's build generates, with a field for each named element and InitializeComponent(). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
                xmlns:x="http://schemas.microsoft.com/winfx/2006/xaml">
  <xsl:output method="text"/>
  <xsl:template match="/*">
    <xsl:text>namespace </xsl:text><xsl:value-of select="substring-before(@x:Class, '.')"/>
    <xsl:text>&#10;{&#10;    public partial class </xsl:text><xsl:value-of select="substring-after(@x:Class, '.')"/>
    <xsl:text>&#10;    {&#10;</xsl:text>
    <xsl:for-each select="//*[@x:Name]">
      <xsl:text>        internal System.Windows.Controls.</xsl:text><xsl:value-of select="concat(local-name(), ' ', @x:Name)"/>
      <xsl:text>;&#10;</xsl:text>
    </xsl:for-each>
    <xsl:text>        public void InitializeComponent()&#10;        {&#10;</xsl:text>
    <xsl:for-each select="//*[@x:Name]">
      <xsl:value-of select="concat('            ', @x:Name, ' = new System.Windows.Controls.', local-name())"/>
      <xsl:text>();&#10;</xsl:text>
    </xsl:for-each>
    <xsl:if test="@Loaded">
      <xsl:text>            Loaded += new System.Windows.RoutedEventHandler(</xsl:text><xsl:value-of select="@Loaded"/>
      <xsl:text>);&#10;</xsl:text>
    </xsl:if>
    <xsl:text>        }&#10;    }&#10;}&#10;</xsl:text>
  </xsl:template>
</xsl:stylesheet>
