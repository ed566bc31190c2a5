using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using DteStandIn;
using EnvDTE;
using Ixlazo.Windows.Forms.Controls;

namespace Ixlazo.Examples.DesignHost
{
    /// <summary>
    /// Visual Studio の Windows フォーム デザイナの代わりに、デザイン サーフェイスとプロパティ グリッドで
    /// フレームワークのコンポーネントをデザインする例です。
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// デザイン対象のプロジェクト (Windows クライアントの例) です。
        /// </summary>
        private const string ProjectName = "WindowsClient";

        /// <summary>
        /// フォームに置くコンポーネントの型です。
        /// </summary>
        private static readonly Type[] ComponentTypes =
        {
            typeof( EventProcessWorker ),
            typeof( SelectableValuesProvider ),
            typeof( FormForwarder ),
        };

        /// <summary>
        /// デザイン サーフェイスに Windows クライアントの開始フォームを読み込み、コンポーネントを置いて表示します。
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();

            // The editors find the project's folder and name through the IDE's DTE object.
            var services = new ServiceContainer();
            services.AddService( typeof( DTE ), StandInDte.Create( FindProjectFile(), ProjectName ) );
            var surface = new DesignSurface( services );
            surface.BeginLoad( typeof( WindowsClient.StartForm ) );
            var host = (IDesignerHost)surface.GetService( typeof( IDesignerHost ) );

            foreach( Type type in ComponentTypes )
            {
                // A toolbox item creates the component the way a drop does, so its designer
                // initialises it.
                new ToolboxItem( type ).CreateComponents( host, new Hashtable() );
            }

            // Mono's selection service accepts only controls, so the component to edit is chosen in a
            // list above the grid, as in Visual Studio's property window.
            var grid = new PropertyGrid { Dock = DockStyle.Fill };
            var components = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            components.SelectedIndexChanged += ( sender, e ) => grid.SelectedObject = components.SelectedItem;
            foreach( IComponent component in host.Container.Components )
            {
                components.Items.Add( component );
            }

            var split = new SplitContainer { Dock = DockStyle.Fill };
            var view = (Control)surface.View;
            view.Dock = DockStyle.Fill;
            split.Panel1.Controls.Add( view );
            split.Panel2.Controls.Add( grid );
            split.Panel2.Controls.Add( components );

            var window = new Form { Text = "Ixlazo Design Host - " + ProjectName, Width = 900, Height = 600 };
            window.Controls.Add( split );
            split.SplitterDistance = 500;
            components.SelectedIndex = Math.Min( 1, components.Items.Count - 1 );
            Application.Run( window );
        }

        /// <summary>
        /// この実行ファイルのフォルダから上にたどり、Windows クライアントの例のプロジェクト ファイルを探します。
        /// </summary>
        private static string FindProjectFile()
        {
            for( var dir = new DirectoryInfo( AppDomain.CurrentDomain.BaseDirectory ); dir != null; dir = dir.Parent )
            {
                string path = Path.Combine( dir.FullName, Path.Combine( ProjectName, ProjectName + ".csproj" ) );
                if( File.Exists( path ) )
                {
                    return path;
                }
            }
            throw new FileNotFoundException( ProjectName + ".csproj" );
        }
    }
}
