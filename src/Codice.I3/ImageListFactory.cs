/*
 * Holds designer-built image lists on a form that is not shown here: item icons, overlay icons,
 * and a large-item list with one entry and no image. Each image is loaded from the form's
 * resources under the item name plus ".Image". Get creates one shared instance on its first call
 * and hands out the lists by name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Codice.I3;

namespace Codice.I3
{
    public class ImageListFactory : System.Windows.Forms.Form
    {
        private I3ImageList I3ItemImageList;
        private ImageItem Branches;
        private ImageItem ItemsOfDirectory;
        private ImageItem Markers;
        private ImageItem Repositories;
        private ImageItem Workspaces;
        private ImageItem CheckOutItems;
        private ImageItem ChangedItems;
        private ImageItem Changesets;
        private ImageItem History;
        private ImageItem PrivateItems;
        private ImageItem BranchExplorer;
        private ImageItem Default;
        private ImageItem File;
        private ImageItem Folder;
        private I3ImageList I3OverlayImageList;
        private ImageItem imageItem2;
        private ImageItem imageItem3;
        private ImageItem imageItem4;
        private I3ImageList I3LargeItemImageList;
        private ImageItem imageItem1;
        private ImageItem Query;
        private ImageItem BranchContent;
        private ImageItem ChangeStats;
        private ImageItem CheckoutsAllUsers;
        private ImageItem RemovedRealization;
        private ImageItem MoveRealization;
        private ImageItem imageItem5;
        private ImageItem imageItem6;
        private ImageItem Link;
        private ImageItem Attributes;
        private ImageItem SmartBranch;
        private ImageItem imageItem7;
        private ImageItem Servers;
        private ImageItem Reviews;
        private ImageItem SelectorExplorer;
        private ImageItem imageItem8;
        private ImageItem imageItem9;
        private ImageItem Annotate;
        private ImageItem Differences;

        private static ImageListFactory mInstance;
		/// <summary>
		/// Private, so instances come only through Get.
		/// </summary>
		private ImageListFactory()
		{
			InitializeComponent();
		}
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// The order of each AddRange below is the order of the items in that list.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ImageListFactory));
            this.I3ItemImageList = new I3ImageList();
            this.Branches = new ImageItem();
            this.ItemsOfDirectory = new ImageItem();
            this.Markers = new ImageItem();
            this.Repositories = new ImageItem();
            this.Workspaces = new ImageItem();
            this.CheckOutItems = new ImageItem();
            this.ChangedItems = new ImageItem();
            this.Changesets = new ImageItem();
            this.History = new ImageItem();
            this.PrivateItems = new ImageItem();
            this.BranchExplorer = new ImageItem();
            this.Default = new ImageItem();
            this.File = new ImageItem();
            this.Folder = new ImageItem();
            this.Query = new ImageItem();
            this.BranchContent = new ImageItem();
            this.ChangeStats = new ImageItem();
            this.CheckoutsAllUsers = new ImageItem();
            this.RemovedRealization = new ImageItem();
            this.MoveRealization = new ImageItem();
            this.Link = new ImageItem();
            this.Attributes = new ImageItem();
            this.SmartBranch = new ImageItem();
            this.Servers = new ImageItem();
            this.Reviews = new ImageItem();
            this.SelectorExplorer = new ImageItem();
            this.Annotate = new ImageItem();
            this.Differences = new ImageItem();
            this.I3OverlayImageList = new I3ImageList();
            this.imageItem4 = new ImageItem();
            this.imageItem2 = new ImageItem();
            this.imageItem3 = new ImageItem();
            this.imageItem5 = new ImageItem();
            this.imageItem6 = new ImageItem();
            this.imageItem7 = new ImageItem();
            this.imageItem8 = new ImageItem();
            this.imageItem9 = new ImageItem();
            this.I3LargeItemImageList = new I3ImageList();
            this.imageItem1 = new ImageItem();
            // 
            // I3ItemImageList
            // 
            this.I3ItemImageList.ImageItems.AddRange(new ImageItem[] {
            this.Branches,
            this.ItemsOfDirectory,
            this.Markers,
            this.Repositories,
            this.Workspaces,
            this.CheckOutItems,
            this.ChangedItems,
            this.Changesets,
            this.History,
            this.PrivateItems,
            this.BranchExplorer,
            this.Default,
            this.File,
            this.Folder,
            this.Query,
            this.BranchContent,
            this.ChangeStats,
            this.CheckoutsAllUsers,
            this.RemovedRealization,
            this.MoveRealization,
            this.Link,
            this.Attributes,
            this.SmartBranch,
            this.Servers,
            this.Reviews,
            this.SelectorExplorer,
            this.Annotate,
            this.Differences});
            // 
            // Branches
            // 
            this.Branches.Image = ((System.Drawing.Image)(resources.GetObject("Branches.Image")));
            this.Branches.Name = "Branches";
            // 
            // ItemsOfDirectory
            // 
            this.ItemsOfDirectory.Image = ((System.Drawing.Image)(resources.GetObject("ItemsOfDirectory.Image")));
            this.ItemsOfDirectory.Name = "ItemsOfDirectory";
            // 
            // Markers
            // 
            this.Markers.Image = ((System.Drawing.Image)(resources.GetObject("Markers.Image")));
            this.Markers.Name = "Markers";
            // 
            // Repositories
            // 
            this.Repositories.Image = ((System.Drawing.Image)(resources.GetObject("Repositories.Image")));
            this.Repositories.Name = "Repositories";
            // 
            // Workspaces
            // 
            this.Workspaces.Image = ((System.Drawing.Image)(resources.GetObject("Workspaces.Image")));
            this.Workspaces.Name = "Workspaces";
            // 
            // CheckOutItems
            // 
            this.CheckOutItems.Image = ((System.Drawing.Image)(resources.GetObject("CheckOutItems.Image")));
            this.CheckOutItems.Name = "CheckOutItems";
            // 
            // ChangedItems
            // 
            this.ChangedItems.Image = ((System.Drawing.Image)(resources.GetObject("ChangedItems.Image")));
            this.ChangedItems.Name = "ChangedItems";
            // 
            // Changesets
            // 
            this.Changesets.Image = ((System.Drawing.Image)(resources.GetObject("Changesets.Image")));
            this.Changesets.Name = "Changesets";
            // 
            // History
            // 
            this.History.Image = ((System.Drawing.Image)(resources.GetObject("History.Image")));
            this.History.Name = "History";
            // 
            // PrivateItems
            // 
            this.PrivateItems.Image = ((System.Drawing.Image)(resources.GetObject("PrivateItems.Image")));
            this.PrivateItems.Name = "PrivateItems";
            // 
            // BranchExplorer
            // 
            this.BranchExplorer.Image = ((System.Drawing.Image)(resources.GetObject("BranchExplorer.Image")));
            this.BranchExplorer.Name = "BranchExplorer";
            // 
            // Default
            // 
            this.Default.Image = ((System.Drawing.Image)(resources.GetObject("Default.Image")));
            this.Default.Name = "Default";
            // 
            // File
            // 
            this.File.Image = ((System.Drawing.Image)(resources.GetObject("File.Image")));
            this.File.Name = "File";
            // 
            // Folder
            // 
            this.Folder.Image = ((System.Drawing.Image)(resources.GetObject("Folder.Image")));
            this.Folder.Name = "Folder";
            // 
            // Query
            // 
            this.Query.Image = ((System.Drawing.Image)(resources.GetObject("Query.Image")));
            this.Query.Name = "Query";
            // 
            // BranchContent
            // 
            this.BranchContent.Image = ((System.Drawing.Image)(resources.GetObject("BranchContent.Image")));
            this.BranchContent.Name = "BranchContent";
            // 
            // ChangeStats
            // 
            this.ChangeStats.Image = ((System.Drawing.Image)(resources.GetObject("ChangeStats.Image")));
            this.ChangeStats.Name = "ChangeStats";
            // 
            // CheckoutsAllUsers
            // 
            this.CheckoutsAllUsers.Image = ((System.Drawing.Image)(resources.GetObject("CheckoutsAllUsers.Image")));
            this.CheckoutsAllUsers.Name = "CheckoutsAllUsers";
            // 
            // RemovedRealization
            // 
            this.RemovedRealization.Image = ((System.Drawing.Image)(resources.GetObject("RemovedRealization.Image")));
            this.RemovedRealization.Name = "RemovedRealization";
            // 
            // MoveRealization
            // 
            this.MoveRealization.Image = ((System.Drawing.Image)(resources.GetObject("MoveRealization.Image")));
            this.MoveRealization.Name = "MoveRealization";
            // 
            // Link
            // 
            this.Link.Image = ((System.Drawing.Image)(resources.GetObject("Link.Image")));
            this.Link.Name = "Link";
            // 
            // Attributes
            // 
            this.Attributes.Image = ((System.Drawing.Image)(resources.GetObject("Attributes.Image")));
            this.Attributes.Name = "Attributes";
            // 
            // SmartBranch
            // 
            this.SmartBranch.Image = ((System.Drawing.Image)(resources.GetObject("SmartBranch.Image")));
            this.SmartBranch.Name = "SmartBranch";
            // 
            // Servers
            // 
            this.Servers.Image = ((System.Drawing.Image)(resources.GetObject("Servers.Image")));
            this.Servers.Name = "Servers";
            // 
            // Reviews
            // 
            this.Reviews.Image = ((System.Drawing.Image)(resources.GetObject("Reviews.Image")));
            this.Reviews.Name = "Reviews";
            // 
            // SelectorExplorer
            // 
            this.SelectorExplorer.Image = ((System.Drawing.Image)(resources.GetObject("SelectorExplorer.Image")));
            this.SelectorExplorer.Name = "SelectorExplorer";
            // 
            // Annotate
            // 
            this.Annotate.Image = ((System.Drawing.Image)(resources.GetObject("Annotate.Image")));
            this.Annotate.Name = "Annotate";
            // 
            // Differences
            // 
            this.Differences.Image = ((System.Drawing.Image)(resources.GetObject("Differences.Image")));
            this.Differences.Name = "Differences";
            // 
            // I3OverlayImageList
            // 
            this.I3OverlayImageList.ImageItems.AddRange(new ImageItem[] {
            this.imageItem4,
            this.imageItem2,
            this.imageItem3,
            this.imageItem5,
            this.imageItem6,
            this.imageItem7,
            this.imageItem8,
            this.imageItem9});
            // 
            // imageItem4
            // 
            this.imageItem4.Image = ((System.Drawing.Image)(resources.GetObject("imageItem4.Image")));
            this.imageItem4.Name = "imageItem4";
            // 
            // imageItem2
            // 
            this.imageItem2.Image = ((System.Drawing.Image)(resources.GetObject("imageItem2.Image")));
            this.imageItem2.Name = "imageItem2";
            // 
            // imageItem3
            // 
            this.imageItem3.Image = ((System.Drawing.Image)(resources.GetObject("imageItem3.Image")));
            this.imageItem3.Name = "imageItem3";
            // 
            // imageItem5
            // 
            this.imageItem5.Image = ((System.Drawing.Image)(resources.GetObject("imageItem5.Image")));
            this.imageItem5.Name = "imageItem5";
            // 
            // imageItem6
            // 
            this.imageItem6.Image = ((System.Drawing.Image)(resources.GetObject("imageItem6.Image")));
            this.imageItem6.Name = "imageItem6";
            // 
            // imageItem7
            // 
            this.imageItem7.Image = ((System.Drawing.Image)(resources.GetObject("imageItem7.Image")));
            this.imageItem7.Name = "imageItem7";
            // 
            // imageItem8
            // 
            this.imageItem8.Image = ((System.Drawing.Image)(resources.GetObject("imageItem8.Image")));
            this.imageItem8.Name = "imageItem8";
            // 
            // imageItem9
            // 
            this.imageItem9.Image = ((System.Drawing.Image)(resources.GetObject("imageItem9.Image")));
            this.imageItem9.Name = "imageItem9";
            // 
            // I3LargeItemImageList
            // 
            this.I3LargeItemImageList.ImageItems.AddRange(new ImageItem[] {
            this.imageItem1});
            // 
            // imageItem1
            // 
            this.imageItem1.Image = null;
            this.imageItem1.Name = "imageItem1";
            // 
            // ImageListFactory
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(272, 117);
            this.Name = "ImageListFactory";
            this.Text = "ImageListFactory";

        }
        /// <summary>
        /// Names are compared lower-cased, so "Items" and "items" both match; only items,
        /// largeitems and overlays are accepted, and any other name throws. A null name throws from
        /// ToLower.
        /// </summary>
        public static I3ImageList Get(string name)
        {
            if (mInstance == null)
            {
                mInstance = new ImageListFactory();
            }

            switch (name.ToLower())
            {

                case "items":
                    return mInstance.I3ItemImageList;
                case "largeitems":
                    return mInstance.I3LargeItemImageList;
                case "overlays":
                    return mInstance.I3OverlayImageList;
                default:
                    break;
            }
            throw new Exception("No i3imagelist with specified name: " + name);
        }
	}
}
