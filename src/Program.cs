/*
 * Turns left-button presses in a window into canvas points, drawing a small dot for each and a
 * randomly coloured triangle for every three, through two separate subscriptions to one click
 * sequence.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Controls;

namespace ReactiveTriangles
{
    class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            var window = new Window() { Title = "Reactive Triangles" };

            var canvas = new Canvas() { Background = Brushes.AliceBlue };
            window.Content = canvas;

            // The query is cold, so each Subscribe below attaches its own handler, and positions
            // are taken relative to the canvas.
            var clicks = from e in Observable.FromEventPattern<MouseButtonEventArgs>(window, "MouseLeftButtonDown")
                         select e.EventArgs.GetPosition(canvas);

            clicks.Subscribe(p =>
                {
                    Console.WriteLine("Clicked at {0}!", p);
                    var ell = new Ellipse { Fill = Brushes.Black, Opacity = 0.3, Width = 4, Height = 4 };
                    // Shifting by half the 4-pixel size centres the dot: a click at (100, 50)
                    // gives left 98, top 48.
                    Canvas.SetLeft(ell, p.X - 2);
                    Canvas.SetTop(ell, p.Y - 2);
                    canvas.Children.Add(ell);
                });

            var rnd = new Random();

            // The event sequence never completes, so one or two leftover clicks never form a
            // triangle.
            var triangles = clicks.Buffer(3);

            triangles.Subscribe(pts =>
                {
                    Console.WriteLine("Creating triangle!");
                    byte[] rndColor = new byte[3];
                    rnd.NextBytes(rndColor);
                    canvas.Children.Add(
                        new Polygon()
                        {
                            Points = new PointCollection(pts),
                            Opacity = 0.5,
                            Fill = new SolidColorBrush(Color.FromArgb(255, rndColor[0], rndColor[1], rndColor[2]))
                        });
                });

            window.ShowDialog();
        }
    }
}
