<%@ Page Language="vb" AutoEventWireup="false" CodeFile="folder.aspx.vb" Inherits="hosts_folder" ViewStateEncryptionMode="Always" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <link href="~/App_Themes/stylesheet-8000.css" rel="stylesheet" type="text/css" />
    <link href="~/App_Themes/Menu.Metro.css" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="/App_JScript/jquery-1.9.1.min.js"></script>
<script type="text/javascript" src="/App_JScript/cs_library-8136.min.js"></script>
<script type="text/javascript" src="/App_JScript/clipboard.min.js"></script>
<title></title>
    <asp:Literal ID="litHead" runat="server" />
    <telerik:RadCodeBlock runat="server">
        
        <style type="text/css">

            .rgCollapsibleDataRow
            {
                cursor: default;
            }

            .rdHovered > table
            {
                z-index: 10 !important;
            }

            .RemoveBoldLink
            {
                font-weight: normal;
            }

            .RadGrid .rgActionButton
            {
                background-image: url('<%= Telerik.Web.SkinRegistrar.GetWebResourceUrl(Page, GetType(Telerik.Web.UI.RadGrid), "Telerik.Web.UI.Skins.Metro.Common.radActionsSprite.png") %>');
            }

            .rdOpenHandle
            {
                display: none;
            }

            .RadGrid table td, table th, input
            {
                padding: 5px 10px !important;
            }

            .RadGrid .rgRow > td
            {
                border-width: 1px;
                border-color: #cccccc;
            }

        </style>

    </telerik:RadCodeBlock>

    <style type="text/css">

            .RadGrid .rgHeader
            {
                text-align: left;
                border-width: 1px;
                border-color: #cccccc;
                background-color: #cccccc;
                text-decoration: none;
                word-break: break-word;
                white-space: normal;
            }

            .ncm .rgHeaderWrapper
            {
                background-color: white;
                background-image: none !important;
            }

            .headerDisabled
            {
                background-image: none;
            }

            div.RadGrid .rgHeader:last-child, div.RadGrid .rgFilterRow > td:last-child, div.RadGrid .rgRow > td:last-child, div.RadGrid .rgAltRow > td:last-child, div.RadGrid .rgEditRow > td:last-child, div.RadGrid .rgFooter > td:last-child
            {
                border-right-width: 0px;
            }

            div.RadGrid th.rgHeader
            {
                text-align: left;
                font-weight: bold;
                border-width: 0px 0px 0px 0px;
            }

            div.RadGrid th.rgPagerCell
            {
                border-width: 0px;
            }

            div.RadGrid .rgPager .rgStatus
            {
                font-size: 8.5pt;
            }

            div.RadGrid td.rgPagerCell
            {
                border-width: 0px;
            }

            .glow
            {
                box-shadow: 0 0 20px #00ffff;
            }

            .popup-img
            {
                z-index: 1000004;
                visibility: hidden;
                position: absolute;
                width: 50%;
                height: 100%;
            }

    </style>

    <telerik:RadCodeBlock ID="RadCodeBlock1" runat="server">

        <script>
            // This code needs to be up here for resizing to work correctly

            $(window).load(function ()
            {
                buildDocumentDock();
                $("#d_clip_button").clip("#d_clip_container3");
            });

            var permalinkClientID = '<%= Permalink.ClientID %>';

            var encPermissionType = 'FOLDER';
            var pageSize;
            var newDocumentClicked = false;
            var expanderClicked = false;

            function Initialize()
            {
            }

            function HideExpandingRows(sender, args)
            {
                var keepRowExpanded = true;

                if (args.get_buttonID() == "EditGuideButton" || args.get_buttonID() == "AddButton" || args.get_buttonID() == "ViewLinkModelButton")
                    keepRowExpanded = false;

                if (keepRowExpanded == false)
                    args.set_cancel(true);
            }

            function RemoveAllHostsFromFolder()
            {
                if (confirm('Are you sure you want to remove access to all Hosts in this Folder (note their ability to access their passwords, not the Hosts themselves)?') == true)
                    return true;
                else
                    return false;
            }

            function RemoveHostsEvidence()
            {
                confirm_value = document.createElement("INPUT");
                confirm_value.type = "hidden";
                confirm_value.name = "confirm_value";

                if (confirm("Are you sure you want to remove the access to this Host?") == true)
                    confirm_value.value = "Yes";
                else
                    confirm_value.value = "No";

                document.forms[0].appendChild(confirm_value);

                if (confirm_value.value == "Yes")
                    return true;
                else
                    return false;
            }

            var encHostID = '<%= Session("HostID") %>';

            function initiateOpenDocument(sender)
            {
                var value = $('#' + sender).attr('hiddenValues');
                var args = value.split("¿");

                if (password_list_loading == true)
                {
                    var args = "stop";
                    alert('The Password list is current being rebuilt, please wait for a second or two and try again after closing down these Dock Windows.');
                    return;
                }

                // Need to add a telerik pace here to run onload of this OpenDocument call, to negate the time it takes to load the edit page when clicking a document to open
                Pace.restart();

                $('#hiddenDocumentProperties').val(args[0]);
                $('#OpenDocumentButton')[0].click();
                return false;
            }

            var ajaxManagerClientID = '<%= RadAjaxManager1.ClientID %>';
            
        </script>

    </telerik:RadCodeBlock>
</head>
<body>
    <form id="form1" runat="server">
    <telerik:RadScriptManager ID="RadScriptManager1" runat="server" AsyncPostBackTimeout="3600" ></telerik:RadScriptManager>
        <telerik:RadAjaxManager ID="RadAjaxManager1" AsyncPostBackTimeout="3600" runat="server">
            <AjaxSettings>

                <telerik:AjaxSetting AjaxControlID="RadAjaxManager1">
                    <UpdatedControls>
                        <telerik:AjaxUpdatedControl ControlID="RadGrid1" UpdatePanelRenderMode="Inline"/>
                        <telerik:AjaxUpdatedControl ControlID="RadGrid2" UpdatePanelRenderMode="Inline"/>
                    </UpdatedControls>
                </telerik:AjaxSetting>

                <telerik:AjaxSetting AjaxControlID="RadGrid1">
                    <UpdatedControls>
                        <telerik:AjaxUpdatedControl ControlID="RadGrid1" UpdatePanelRenderMode="Inline" />
                    </UpdatedControls>
                </telerik:AjaxSetting>

                <telerik:AjaxSetting AjaxControlID="RadGrid2">
                    <UpdatedControls>
                        <telerik:AjaxUpdatedControl ControlID="RadGrid2" UpdatePanelRenderMode="Inline" />
                    </UpdatedControls>
                </telerik:AjaxSetting>

                <telerik:AjaxSetting AjaxControlID="OpenDocumentButton">
                    <UpdatedControls>
                        <telerik:AjaxUpdatedControl ControlID="OpenDocumentButton" />
                    </UpdatedControls>
                </telerik:AjaxSetting>

            </AjaxSettings>
        </telerik:RadAjaxManager>
        <div id="d_clip_container3"></div>
    <div id="outerPageContainer" runat="server" class="outerPageContainer" style="width: 100%; height: 100%;">
        <telerik:RadAjaxPanel ID="MainPanel" Width="100%" Height="100%" runat="server" CssClass="mainPanel">

            <div>
            <div>

            <table id="idPageTitle" cellpadding="0" cellspacing="0" style="padding: 0px 0px; width: 100%; margin: -22px 0 0 0;">
                <tr>
                    <td style="vertical-align: bottom;">

                        <div style="margin-top: -33px;"><asp:Label ID="TitleLabel" runat="server" CssClass="homePageTitle" /></div></td>
                </tr>
            </table>
           
            <div class="line" style="width: 100%; margin-top: -5px;"></div> 
                
            <div id="SubscriptionAlert" visible="false" runat="server" style="padding-left: 20px; float: left;">
                <br />
                <asp:Image ID="Image5" runat="server" ImageUrl="~/images/red-info-16.png" ImageAlign="AbsBottom"  />
                &nbsp;Your license subscription for Remote Site Locations has expired prevent access to multiple features on this page.
            </div>
                           
                <telerik:RadDockLayout ID="RadDockLayout1" runat="server" Skin="Metro" RenderingMode="Native">
                    <table style="width: 100%;">
                        <tr>
                            <td id="RadDockColumn1" style="vertical-align: top;" runat="server">
                                <telerik:RadDockZone ID="Zone1" runat="server" Orientation="Vertical" EnableAnimation="true" BorderStyle="None" style="z-index: 30 !important;">
                                   
                                    <telerik:RadDock ID="FolderPropertiessDock" runat="server" Width="100%" DockMode="Docked" DockHandle="None" CssClass="rdDisabled" DefaultCommands="None" AllowedZones="Zone1,Zone2,Zone3,Zone4" style="border: 0px;">
                                        <ContentTemplate>
                                            <div id="FolderProperties_Div" runat="server" style="word-break: break-all;">
                                                <p style="font-size: 1px;" />
                                                    <table cellpadding="3">
                                                        <tr>
                                                            <td style="height: 20px; vertical-align: top; text-align: right; padding-right: 10px; font-weight: bold;">
                                                                <asp:Label ID="Label12" runat="server" Text="Site Location" ForeColor="Black"></asp:Label> : </td>
                                                                <td style="height: 20px;">
                                                                     <asp:ImageButton ID="SitesImage" runat="server" ImageUrl="~/images/black-building-16.png" CausesValidation="false" style="margin-top: 3px;"  />&nbsp;
                                                                     <asp:Label ID="SiteLocation" runat="server"></asp:Label>
                                                            </td>
                                                        </tr>

                                                        <tr>
                                                            <td style="height: 20px; vertical-align: top; text-align: right; padding-right: 10px; font-weight: bold;">
                                                                <asp:Label ID="Label1" runat="server" Text="Folder Name" ForeColor="Black"></asp:Label>
                                                                :
                                                            </td>
                                                            <td style="height: 20px; vertical-align: top;">
                                                                    <asp:Label ID="HostName" runat="server"></asp:Label>
                                                                    &nbsp;
                                                                    <asp:Label ID="Description" runat="server"></asp:Label>
                                                            </td>
                                                        </tr>

                                                        <tr>
                                                            <td style="height: 20px; vertical-align: top; text-align: right; padding-right: 10px; font-weight: bold;">
                                                                <asp:Label ID="Label2" runat="server" Text="Permalink" ForeColor="Black"></asp:Label>
                                                                :
                                                            </td>
                                                            <td style="font-weight: bold; height: 20px; vertical-align: top;">
                                                                <asp:Label ID="Permalink" runat="server"></asp:Label></td>
                                                                            <td><div style="margin-left: 20px; margin-top: 3px;"><div class="multiple" id="d_clip_button" runat="server"></div>
                                                                    </div></td>
                                                        </tr>

                                                        <tr>
                                                            <td style="height: 20px; vertical-align: top; text-align: right; padding-right: 10px; font-weight: bold;">
                                                                <asp:Label ID="Label5" runat="server" Text="Permission Model" ForeColor="Black"></asp:Label>
                                                                :
                                                            </td>
                                                            <td style="height: 20px;">
                                                                <asp:ImageButton ID="PermissionModelImage" runat="server" ImageUrl="~/images/folder_i.png" CausesValidation="false" ImageAlign="AbsBottom" />&nbsp;
                                                                    <asp:Label ID="PermissionModel" runat="server"></asp:Label>
                                                            </td>
                                                        </tr>

                                                        <tr>
                                                            <td style="height: 20px; vertical-align: top; text-align: right; padding-right: 10px; font-weight: bold;">
                                                                <asp:Label ID="Label13" runat="server" Text="Host Name or Title Match" ForeColor="Black"></asp:Label>
                                                                :
                                                            </td>
                                                            <td style="height: 20px;">
                                                                <asp:Label ID="HostNameMatch" runat="server"></asp:Label>
                                                            </td>
                                                        </tr>

                                                        <tr>
                                                            <td style="height: 20px; vertical-align: top; text-align: right; padding-right: 10px; font-weight: bold;">
                                                                <asp:Label ID="Label14" runat="server" Text="Host Type" ForeColor="Black"></asp:Label>
                                                                :
                                                            </td>
                                                            <td style="height: 20px;">
                                                                <asp:Label ID="HostType" runat="server"></asp:Label>
                                                            </td>
                                                        </tr>

                                                        <tr>
                                                            <td style="height: 20px; vertical-align: top; text-align: right; padding-right: 10px; font-weight: bold;">
                                                                <asp:Label ID="Label17" runat="server" Text="Tag Match" ForeColor="Black"></asp:Label>
                                                                :
                                                            </td>
                                                            <td style="height: 20px;">
                                                                <asp:Label ID="TagMatch" runat="server"></asp:Label>
                                                            </td>
                                                        </tr>

                                                        <tr>
                                                            <td style="height: 20px; vertical-align: top; text-align: right; padding-right: 10px; font-weight: bold;">
                                                                <asp:Label ID="Label18" runat="server" Text="Database Server" ForeColor="Black"></asp:Label>
                                                                :
                                                            </td>
                                                            <td style="height: 20px;">
                                                                <asp:Label ID="DatabaseServer" runat="server"></asp:Label>
                                                            </td>
                                                        </tr>

                                                        <tr>
                                                            <td style="height: 20px; vertical-align: top; text-align: right; padding-right: 10px; font-weight: bold;">
                                                                <asp:Label ID="Label15" runat="server" Text="Operating Systems" ForeColor="Black"></asp:Label>
                                                                :
                                                            </td>
                                                            <td style="height: 20px;">
                                                                <asp:Label ID="OperatingSystem" runat="server"></asp:Label>
                                                            </td>
                                                        </tr>

                                                    </table>

                                                <div>
                                                    <asp:LinkButton ID="ViewPermissionsButton" runat="server" CssClass="stLink" CausesValidation="false">View Permissions</asp:LinkButton><div id="ButtonSpacer" runat="server" style="display: inline;">&nbsp;|&nbsp;</div>
                                                    <asp:LinkButton ID="EditPropertiesButton" runat="server" CssClass="stLink" CausesValidation="false">Edit Properties</asp:LinkButton>&nbsp;|&nbsp;
                                                    <asp:LinkButton ID="AddHostsButton" runat="server" CssClass="stLink" CausesValidation="false">Add Hosts to Folder</asp:LinkButton>&nbsp;|&nbsp;
                                                    <asp:LinkButton ID="RemoveHostsButton" runat="server" CssClass="stLink" CausesValidation="false" OnClientClick="return RemoveAllHostsFromFolder();">Remove All Hosts from Folder</asp:LinkButton>&nbsp;|&nbsp;
                                                    <asp:LinkButton ID="DeleteButton" runat="server" CssClass="stLink" CausesValidation="false" OnClientClick="return DeleteFolder();">Delete Folder</asp:LinkButton>
                                                </div>
                                            </div>
                                        </ContentTemplate>
                                    </telerik:RadDock>
                                   
                                </telerik:RadDockZone>
                                
                                <telerik:RadDockZone ID="Zone3" runat="server" Orientation="Vertical" EnableAnimation="true" BorderStyle="None" style="z-index: 30 !important;">

                                    <telerik:RadDock ID="DocumentsDock" runat="server" Width="100%" Title="Recent Passwords" DockMode="Docked" DockHandle="None" CssClass="rdDisabled" DefaultCommands="None" AllowedZones="Zone1,Zone2,Zone3,Zone4" style="border: 0px;">
                                        <ContentTemplate>
                                            <div id="Documents_Div" runat="server" style="word-break: break-all;">
                                                <p />
                                                <div style="margin: 5px;">
                                                    <div style="float: left; padding-top: 2px;">
                                                        <asp:Image ID="Image2" runat="server" ImageUrl="~/images/black-copy-16.png" ImageAlign="Baseline" style="padding-left: 3px;" />&nbsp;Documents
                                                    </div>
                                                </div>

                                            <telerik:RadAjaxPanel ID="DocumentsPanel" runat="server">

                                                 <telerik:RadGrid Skin="Metro" ID="RadGrid1" runat="server" AllowPaging="True" AllowSorting="True" 
                                                        AutoGenerateColumns="False" AllowColumnResize="True" PageSize="10" ShowStatusBar="True" EnableLinqExpressions="false" >
              
                                                        <MasterTableView DataKeyNames="DocumentID,DocumentName,HostID" ClientDataKeyNames="DocumentID,DocumentName,HostID" PagerStyle-Mode="NextPrev">
                                                            <Columns>

                                                                <telerik:GridTemplateColumn UniqueName="ActionsColumn" HeaderText="Actions" AllowFiltering="false" HeaderStyle-HorizontalAlign="Center" ItemStyle-HorizontalAlign="Left" HeaderStyle-Width="60px" ItemStyle-Width="60px">
                                                                <ItemTemplate>
                                                                    <telerik:RadMenu ID="RadMenu1" runat="server" Skin="Metro" style="padding-left: 15px; z-index: 10;"
                                                                            BorderColor="Transparent" BackColor="Transparent" ForeColor="Transparent" OnClientItemClicking="onGridMenuClicked" ClickToOpen="true" OnItemClick="RadMenu1_ItemClick">
                                                                            <ExpandAnimation Duration="1" />
                                                                            <CollapseAnimation Duration="1" />
                                                                            <Items>
                                                                                <telerik:RadMenuItem PostBack="false" Style="height: 18px; margin-top: -2px; cursor: pointer;" runat="server" ImageUrl="~/images/action3.png" HoveredImageUrl="~/images/action3_hover.png" ExpandedImageUrl="~/images/action3_expanded.png" Value="RootMenu" >
                                                                                        <GroupSettings OffsetY="2" OffsetX="1" />
                                                                                    <Items>
                                                                                        <telerik:RadMenuItem runat="server" FocusedCssClass="BaseColor" Text="Delete" ImageUrl="~/images/black-delete-16.png" style="cursor: pointer;"></telerik:RadMenuItem>
                                                                                        <telerik:RadMenuItem runat="server" FocusedCssClass="BaseColor" Text="Download Document" ImageUrl="~/images/black-download-16.png" style="cursor: pointer;"></telerik:RadMenuItem>
                                                                                        <telerik:RadMenuItem runat="server" FocusedCssClass="BaseColor" Text="Edit Properties" ImageUrl="~/images/black-edit-16.png" style="cursor: pointer;"></telerik:RadMenuItem>
                                                                                        <telerik:RadMenuItem runat="server" FocusedCssClass="BaseColor" Text="Upload Updated Document" ImageUrl="~/images/black-upload-16.png" style="cursor: pointer;"></telerik:RadMenuItem>
                                                                                    </Items>
                                                                                </telerik:RadMenuItem>
                                                                            </Items>
                                                                        </telerik:RadMenu>
                                                                </ItemTemplate>
                                                                </telerik:GridTemplateColumn>

                                                                <telerik:GridTemplateColumn DataField="DocumentID" UniqueName="DocumentID" SortExpression="DocumentID" HeaderText="DocumentID" DataType="System.Int32" HeaderStyle-Width="90px" ItemStyle-Width="90px" HeaderStyle-HorizontalAlign="Center" ItemStyle-HorizontalAlign="Center" HeaderStyle-ForeColor="#ff3333" ItemStyle-ForeColor="#ff3333" Visible="False">
                                                                    <ItemTemplate><%# Convert.ToString(Eval("DocumentID"), Globalization.CultureInfo.CurrentCulture) %></ItemTemplate>
                                                                    <ItemStyle />
                                                                </telerik:GridTemplateColumn>

                                                                <telerik:GridTemplateColumn DataField="DocumentName" UniqueName="DocumentName" SortExpression="DocumentName" HeaderText="Document Name" DataType="System.String" AutoPostBackOnFilter="true" CurrentFilterFunction="Contains">
                                                                    <ItemTemplate>
                                                                <asp:Image ID="DocumentImage" style="margin-bottom: -1px; width: 14px; height: 14px;" BorderWidth="0px" ImageUrl='<%# Convert.ToString(Common.ReturnFileTypeImage(Eval("DocumentName")), Globalization.CultureInfo.CurrentCulture) %>' runat="server" />
                                                                <asp:LinkButton ID="LinkButton1" runat="server" hiddenValues='<%# Convert.ToString(String.Format("{0}¿{1}", Eval("DocumentID"), ""), Globalization.CultureInfo.CurrentCulture) %>' OnClientClick="initiateOpenDocument(this.id); return false;" CssClass="GridHyperlink"><%# Convert.ToString(HttpUtility.HtmlEncode(Eval("DocumentName")), Globalization.CultureInfo.CurrentCulture) %></asp:LinkButton>
                                        
                                                                </ItemTemplate>
                                                                </telerik:GridTemplateColumn>

                                                                <telerik:GridTemplateColumn UniqueName="DocumentDescription" DataField="DocumentDescription" SortExpression="DocumentDescription" HeaderText="Description" AutoPostBackOnFilter="true" CurrentFilterFunction="Contains" HeaderStyle-HorizontalAlign="Left" ItemStyle-HorizontalAlign="Left">
                                                                    <ItemTemplate>
                                                                    <%# Convert.ToString(IIf(HttpUtility.HtmlEncode(DataBinder.Eval(Container.DataItem, "DocumentDescription").ToString()) = "", "&nbsp;", HttpUtility.HtmlEncode(Eval("DocumentDescription").ToString())), Globalization.CultureInfo.CurrentCulture) %>
                                                                </ItemTemplate>
                                                                </telerik:GridTemplateColumn>

                                                                <telerik:GridDateTimeColumn DataField="Modified" HeaderText="Modified" SortExpression="Modified" UniqueName="Modified" DataType="System.DateTime" ItemStyle-Width="130px" HeaderStyle-Width="130px" FilterControlWidth="100px" AllowFiltering="true"></telerik:GridDateTimeColumn>

                                                                <telerik:GridTemplateColumn DataField="ModifiedBy" UniqueName="ModifiedBy" SortExpression="ModifiedBy" HeaderText="Modified By" DataType="System.String" AutoPostBackOnFilter="true" CurrentFilterFunction="Contains">
                                                                    <ItemTemplate>
                                                                    <%# Convert.ToString(IIf(HttpUtility.HtmlEncode(DataBinder.Eval(Container.DataItem, "ModifiedBy").ToString()) Is DBNull.Value Or HttpUtility.HtmlEncode(DataBinder.Eval(Container.DataItem, "ModifiedBy").ToString()) = "", "&nbsp;", HttpUtility.HtmlEncode(Eval("ModifiedBy"))), Globalization.CultureInfo.CurrentCulture) %>                                            
                                                                </ItemTemplate>
                                                                </telerik:GridTemplateColumn>

                                                                <telerik:GridTemplateColumn DataField="FileSize" UniqueName="FileSize" SortExpression="FileSize" HeaderText="File Size" DataType="System.String" AutoPostBackOnFilter="true" CurrentFilterFunction="Contains">
                                                                    <ItemTemplate>
                                                                    <%# Convert.ToString(IIf(HttpUtility.HtmlEncode(DataBinder.Eval(Container.DataItem, "FileSize").ToString()) = "", "&nbsp;", HttpUtility.HtmlEncode(Eval("FileSize").ToString())), Globalization.CultureInfo.CurrentCulture) %>
                                                                </ItemTemplate>
                                                                </telerik:GridTemplateColumn>

                                                            </Columns>
                                                        </MasterTableView>

                                                        <GroupingSettings CaseSensitive="false" />

                                                        <ClientSettings AllowColumnsReorder="true" ReorderColumnsOnClient="false" ColumnsReorderMethod="Reorder" EnableRowHoverStyle="true">
                                                            <Selecting AllowRowSelect="false" />
                                                            <Resizing AllowResizeToFit="true" AllowColumnResize="true" AllowRowResize="false" ResizeGridOnColumnResize="false" ClipCellContentOnResize="false" EnableRealTimeResize="false" />
                                                        </ClientSettings>

                                                        <FilterMenu Skin="Metro" EnableTheming="true">
                                                            <CollapseAnimation Type="OutQuint" Duration="200"></CollapseAnimation>
                                                        </FilterMenu>

                                                    </telerik:RadGrid>
                                                    
                                            </telerik:RadAjaxPanel>     
                                               
                                                <div style="margin-top: 8px; margin-bottom: 10px;">
                                                    <asp:LinkButton ID="AddButton" runat="server" CssClass="stLink" CausesValidation="false" OnClientClick="AddNewDocument(); return false;">Add Document</asp:LinkButton>
                                                    <div id="GridActions" runat="server" style="display:inline;">
                                                        <telerik:RadComboBox ID="GridActionsComboBox" runat="server" OnClientSelectedIndexChanging="GridActionsIndexChanging" AutoPostBack="true" Skin="Metro" Width="160px">
                                                            <Items>
                                                                        <telerik:RadComboBoxItem runat="server" Text="Grid Layout Actions..." Font-Italic="true" />    
                                                                        <telerik:RadComboBoxItem runat="server" Text="Save Grid Layout" Value="Save" ImageUrl="/images/black-save-16.png" />
                                                                        <telerik:RadComboBoxItem runat="server" Text="Reset to 10 Records" Value="10" ImageUrl="/images/black-bars-10-16.png" />
                                                                        <telerik:RadComboBoxItem runat="server" Text="Reset to 20 Records" Value="20" ImageUrl="/images/black-bars-20-16.png" />
                                                                        <telerik:RadComboBoxItem runat="server" Text="Reset to 30 Records" Value="30" ImageUrl="/images/black-bars-30-16.png" />
                                                                        <telerik:RadComboBoxItem runat="server" Text="Reset to 40 Records" Value="40" ImageUrl="/images/black-bars-40-16.png" />
                                                                        <telerik:RadComboBoxItem runat="server" Text="Reset to 50 Records" Value="50" ImageUrl="/images/black-bars-50-16.png" />
                                                                        <telerik:RadComboBoxItem runat="server" Text="Reset to All Records" Value="0" ImageUrl="/images/black-bars-all-16.png" />
                                                            </Items>
                                                        </telerik:RadComboBox>
                                                    </div>
                                                </div>
                                            </div>
                                        </ContentTemplate>
                                    </telerik:RadDock>
                                                 
                                </telerik:RadDockZone>
                            </td>

                            <td id="RadDockColumn2" style="vertical-align: top;" runat="server">
                                <telerik:RadDockZone ID="Zone2" runat="server" Orientation="Vertical" EnableAnimation="true" BorderStyle="None" style="vertical-align: top; z-index: 30 !important;">

                                    <telerik:RadDock ID="FolderGuidesDock" runat="server" Width="100%" Title="Search Hosts" DockMode="Docked" DockHandle="None" CssClass="rdDisabled" DefaultCommands="None" AllowedZones="Zone1,Zone2,Zone3,Zone4" style="border: 0px;">
                                        <ContentTemplate>
                                            <div id="FolderGuide_Div" runat="server" style="word-break: break-all;">
                                                    <p />
                                                    <table cellpadding="3">
                                                        <tr>
                                                            <td style="height: 20px; vertical-align: top; text-align: right; padding-right: 10px; font-weight: bold;">
                                                                <asp:Label ID="FolderGuide" runat="server"></asp:Label>
                                                            </td>
                                                        </tr>
                                                    </table>
                                                <div>
                                                    <asp:LinkButton ID="EditGuideButton" runat="server" CssClass="stLink" CausesValidation="false">Edit Guide</asp:LinkButton>
                                                </div>                                                                                            
                                            </div>
                                        </ContentTemplate>
                                    </telerik:RadDock>

                                </telerik:RadDockZone>
                                
                                <telerik:RadDockZone ID="Zone4" runat="server" Orientation="Vertical" EnableAnimation="true" BorderStyle="None" style="vertical-align: top; z-index: 30 !important;">
                                   
                                    <telerik:RadDock ID="ExternalLinksDock" runat="server" Width="100%" Title="Recent Hosts" DockMode="Docked" DockHandle="None" CssClass="rdDisabled" DefaultCommands="None" AllowedZones="Zone1,Zone2,Zone3,Zone4" style="border: 0px;">
                                        <ContentTemplate>
                                            <div id="ExternalLinks_Div" runat="server" style="word-break: break-all; margin: 0 !important; padding: 0 !important;">
                                                <p />
                                                <div style="margin: 5px;">
                                                    <div style="float: left; padding-top: 2px;">
                                                        <asp:Image ID="Image1" runat="server" ImageUrl="~/images/black-internet-16.png" ImageAlign="Baseline" Style="padding-left: 3px;" />&nbsp;External Links
                                                    </div>
                                                </div>

                                                <telerik:RadAjaxPanel ID="ExternalLinksPanel" runat="server">
                                                    <telerik:RadGrid Skin="Metro" ID="RadGrid2" runat="server" AllowPaging="True" AllowSorting="True" 
                                                        AutoGenerateColumns="False" AllowColumnResize="True" PageSize="10" ShowStatusBar="True" EnableLinqExpressions="false" >
              
                                                        <MasterTableView DataKeyNames="LinkID,Description" ClientDataKeyNames="LinkID,Description" PagerStyle-Mode="NextPrev">
                                                            <Columns>

                                                                <telerik:GridTemplateColumn UniqueName="ActionsColumn" HeaderText="Actions" AllowFiltering="false" HeaderStyle-HorizontalAlign="Center" ItemStyle-HorizontalAlign="Left" HeaderStyle-Width="60px" ItemStyle-Width="60px">
                                                                <ItemTemplate>
                                                                    <telerik:RadMenu ID="RadMenu2" runat="server" Skin="Metro" style="padding-left: 15px; z-index: 10;"
                                                                            BorderColor="Transparent" BackColor="Transparent" ForeColor="Transparent" OnClientItemClicking="onGridMenuClicked2" ClickToOpen="true" OnItemClick="RadMenu2_ItemClick">
                                                                            <ExpandAnimation Duration="1" />
                                                                            <CollapseAnimation Duration="1" />
                                                                            <Items>
                                                                                <telerik:RadMenuItem PostBack="false" Style="height: 18px; margin-top: -2px; cursor: pointer;" runat="server" ImageUrl="~/images/action3.png" HoveredImageUrl="~/images/action3_hover.png" ExpandedImageUrl="~/images/action3_expanded.png" Value="RootMenu" >
                                                                                        <GroupSettings OffsetY="2" OffsetX="1" />
                                                                                    <Items>
                                                                                        <telerik:RadMenuItem runat="server" FocusedCssClass="BaseColor" Text="Delete" ImageUrl="~/images/black-delete-16.png" style="cursor: pointer;"></telerik:RadMenuItem>
                                                                                        <telerik:RadMenuItem runat="server" FocusedCssClass="BaseColor" Text="Edit Properties" ImageUrl="~/images/black-edit-16.png" style="cursor: pointer;"></telerik:RadMenuItem>
                                                                                    </Items>
                                                                                </telerik:RadMenuItem>
                                                                            </Items>
                                                                        </telerik:RadMenu>
                                                                </ItemTemplate>
                                                                </telerik:GridTemplateColumn>

                                                                <telerik:GridTemplateColumn DataField="LinkID" UniqueName="LinkID" SortExpression="LinkID" HeaderText="LinkID" DataType="System.Int32" HeaderStyle-Width="90px" ItemStyle-Width="90px" HeaderStyle-HorizontalAlign="Center" ItemStyle-HorizontalAlign="Center" Visible="False">
                                                                    <ItemTemplate><%# Convert.ToString(Eval("LinkID"), Globalization.CultureInfo.CurrentCulture) %></ItemTemplate>
                                                                    <ItemStyle />
                                                                </telerik:GridTemplateColumn>

                                                                <telerik:GridTemplateColumn UniqueName="URL" DataField="URL" SortExpression="URL" HeaderText="URL" AutoPostBackOnFilter="true" CurrentFilterFunction="Contains" HeaderStyle-HorizontalAlign="Left" ItemStyle-HorizontalAlign="Left">
                                                                    <ItemTemplate>
                                                                    <a href="javascript: MM_openBrWindow('<%# HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(Convert.ToString(Eval("URL"), Globalization.CultureInfo.CurrentCulture)).Replace("%", "\u0025")) %>');" class="GridHyperlink" onmouseover="status=''; return true;">
                                                                        <%# Convert.ToString(IIf(HttpUtility.HtmlEncode(DataBinder.Eval(Container.DataItem, "URL").ToString()) Is DBNull.Value Or HttpUtility.HtmlEncode(DataBinder.Eval(Container.DataItem, "URL").ToString()) = "", "&nbsp;", HttpUtility.HtmlEncode(Eval("URL"))), Globalization.CultureInfo.CurrentCulture) %></a>
                                                                </ItemTemplate>
                                                                </telerik:GridTemplateColumn>

                                                                <telerik:GridTemplateColumn DataField="Description" UniqueName="Description" SortExpression="Description" HeaderText="Description" DataType="System.String" AutoPostBackOnFilter="true" CurrentFilterFunction="Contains">
                                                                    <ItemTemplate>
                                                                <asp:LinkButton ID="LinkButton1" runat="server" hiddenValues='<%# Convert.ToString(String.Format("{0}¿{1}", Eval("LinkID"), ""), Globalization.CultureInfo.CurrentCulture) %>' OnClientClick='<%# "MM_openBrWindow(" & HttpUtility.JavaScriptStringEncode(Convert.ToString(Eval("URL"), Globalization.CultureInfo.CurrentCulture), True) & "); return false;" %>' CssClass="GridHyperlink"><%# Convert.ToString(HttpUtility.HtmlEncode(Eval("Description")), Globalization.CultureInfo.CurrentCulture) %></asp:LinkButton>                                        
                                                                </ItemTemplate>
                                                                </telerik:GridTemplateColumn>

                                                            </Columns>
                                                        </MasterTableView>

                                                        <GroupingSettings CaseSensitive="false" />

                                                        <ClientSettings AllowColumnsReorder="true" ReorderColumnsOnClient="false" ColumnsReorderMethod="Reorder" EnableRowHoverStyle="true">
                                                            <Selecting AllowRowSelect="false" />
                                                            <Resizing AllowResizeToFit="true" AllowColumnResize="true" AllowRowResize="false" ResizeGridOnColumnResize="false" ClipCellContentOnResize="false" EnableRealTimeResize="false" />
                                                        </ClientSettings>

                                                        <FilterMenu Skin="Metro" EnableTheming="true">
                                                            <CollapseAnimation Type="OutQuint" Duration="200"></CollapseAnimation>
                                                        </FilterMenu>

                                                    </telerik:RadGrid>
                                                </telerik:RadAjaxPanel>

                                                 <div style="margin-top: 8px; margin-bottom: 10px;">
                                                    <asp:LinkButton ID="AddLinkButton" runat="server" CssClass="stLink" CausesValidation="false" OnClientClick="AddNewExternalLink(); return false;">Add Link</asp:LinkButton>&nbsp;|&nbsp;
                                                    <div id="GridActions2" runat="server" style="display:inline;">
                                                        <telerik:RadComboBox ID="GridActionsComboBox2" runat="server" OnClientSelectedIndexChanging="GridActionsIndexChanging" AutoPostBack="true" Skin="Metro" Width="160px">
                                                            <Items>
                                                                        <telerik:RadComboBoxItem runat="server" Text="Grid Layout Actions..." Font-Italic="true" />    
                                                                        <telerik:RadComboBoxItem runat="server" Text="Save Grid Layout" Value="Save" ImageUrl="/images/black-save-16.png" />
                                                                        <telerik:RadComboBoxItem runat="server" Text="Reset to 10 Records" Value="10" ImageUrl="/images/black-bars-10-16.png" />
                                                                        <telerik:RadComboBoxItem runat="server" Text="Reset to 20 Records" Value="20" ImageUrl="/images/black-bars-20-16.png" />
                                                                        <telerik:RadComboBoxItem runat="server" Text="Reset to 30 Records" Value="30" ImageUrl="/images/black-bars-30-16.png" />
                                                                        <telerik:RadComboBoxItem runat="server" Text="Reset to 40 Records" Value="40" ImageUrl="/images/black-bars-40-16.png" />
                                                                        <telerik:RadComboBoxItem runat="server" Text="Reset to 50 Records" Value="50" ImageUrl="/images/black-bars-50-16.png" />
                                                                        <telerik:RadComboBoxItem runat="server" Text="Reset to All Records" Value="0" ImageUrl="/images/black-bars-all-16.png" />
                                                            </Items>
                                                        </telerik:RadComboBox>
                                                    </div>
                                                </div>
                                            </div>
                                            </div>
                                        </ContentTemplate>
                                    </telerik:RadDock>
                                  
                                </telerik:RadDockZone>
                            </td>
                        </tr>
                    </table>
                </telerik:RadDockLayout>
   
            <br />
        </div>       
            </div>
        </telerik:RadAjaxPanel>
                
    </div>
        <input type="hidden" id="hiddenDocumentProperties" runat="server" />
        <a id="OpenDocumentButton" runat="server" href="#" onserverclick="OpenDocument"></a>
        <a id="DownloadDocumentButton" runat="server" href="#" onserverclick="DownloadDocument"></a>
    </form>
</body>
</html>
