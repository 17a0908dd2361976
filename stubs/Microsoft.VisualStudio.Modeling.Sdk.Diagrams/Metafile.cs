// Stand-in for the DSL Tools diagrams runtime (Microsoft.VisualStudio.Modeling.Diagrams) of Visual Studio 2005:
// Diagram.CreateMetafile, writing the records of an enhanced metafile (EMF) itself, as libgdiplus cannot record one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	/// <summary>Draws shapes, their texts and connectors into an EMF file, at 96 pixels a diagram unit.</summary>
	internal sealed class EmfWriter
	{
		private const int PixelsPerUnit = 96, LineHeight = 16, CharWidth = 7;
		private readonly MemoryStream stream = new MemoryStream();
		private readonly BinaryWriter writer;
		private int records, left = int.MaxValue, top = int.MaxValue, right = int.MinValue, bottom = int.MinValue;

		private EmfWriter()
		{
			writer = new BinaryWriter(stream);
			Record(1, new byte[80]); // EMR_HEADER, filled in at the end
			Record(18, 1); // EMR_SETBKMODE: transparent
			Record(38, 1, 0, 1, 0, 0); // EMR_CREATEPEN 1: solid, 1 wide, black
			Record(37, 1); // EMR_SELECTOBJECT
			byte[] font = new byte[96];
			BitConverter.GetBytes(2).CopyTo(font, 0);
			BitConverter.GetBytes(-12).CopyTo(font, 4); // LOGFONTW: height
			BitConverter.GetBytes(400).CopyTo(font, 20); // weight
			Encoding.Unicode.GetBytes("Arial").CopyTo(font, 32);
			Record(82, font); // EMR_EXTCREATEFONTINDIRECTW 2
			Record(37, 2);
			Record(37, unchecked((int)0x80000005)); // stock NULL_BRUSH: outlines only
		}

		/// <summary>Writes the shapes (a diagram stands for the shapes it holds) to the file.</summary>
		public static void Write(IEnumerable<object> shapes, string fileName)
		{
			EmfWriter emf = new EmfWriter();
			List<ShapeElement> all = shapes.OfType<ShapeElement>().SelectMany(s => s is Diagram ? s.NestedChildShapes : new List<ShapeElement> { s }).ToList();
			foreach (NodeShape shape in all.OfType<NodeShape>()) emf.Node(shape);
			foreach (BinaryLinkShape link in all.OfType<BinaryLinkShape>().Where(l => l.FromShape != null && l.ToShape != null)) emf.Link(link);
			emf.Record(14, 0, 16, 20); // EMR_EOF
			File.WriteAllBytes(fileName, emf.Finish());
		}

		private static int Px(double units) { return (int)Math.Round(units * PixelsPerUnit); }

		private static List<string> Lines(NodeShape shape)
		{
			List<string> lines = shape.GetDecoratorDescriptions().Where(d => !(d is ExpandCollapseDecoratorDescription))
				.Select(d => shape.GetDecoratorText(d.Name)).Where(t => !string.IsNullOrEmpty(t)).ToList();
			ICompartmentShape compartments = shape as ICompartmentShape;
			if (compartments != null)
			{
				foreach (CompartmentDescription compartment in compartments.GetCompartmentDescriptions())
				{
					lines.Add("[" + (string.IsNullOrEmpty(compartment.Title) ? compartment.Name : compartment.Title) + "]");
					lines.AddRange(shape.GetCompartmentItems(compartment.Name).Select(i => "  " + i));
				}
			}
			return lines;
		}

		private static int[] Box(NodeShape shape)
		{
			RectangleD box = shape.AbsoluteBoundingBox;
			List<string> lines = Lines(shape);
			int x = Px(box.X), y = Px(box.Y);
			// In this stub, the drawn box grows beyond the shape's bounds until its lines fit,
			// using a fixed estimate of 7 pixels per character and 16 per line instead of
			// measuring the Arial text, so the picture can be larger than the shape on the
			// diagram.
			return new[] { x, y, x + Math.Max(Px(box.Width), 8 + CharWidth * lines.Select(l => l.Length).DefaultIfEmpty(0).Max()), y + Math.Max(Px(box.Height), 4 + LineHeight * lines.Count) };
		}

		private void Node(NodeShape shape)
		{
			int[] box = Box(shape);
			if (shape.ShapeGeometry == ShapeGeometries.RoundedRectangle) Record(44, box[0], box[1], box[2], box[3], 12, 12); // EMR_ROUNDRECT
			else Record(43, box[0], box[1], box[2], box[3]); // EMR_RECTANGLE
			Extend(box[0], box[1]);
			Extend(box[2], box[3]);
			List<string> lines = Lines(shape);
			for (int i = 0; i < lines.Count; i++) Text(lines[i], box[0] + 4, box[1] + 2 + i * LineHeight);
		}

		private void Link(BinaryLinkShape link)
		{
			int[] from = Box(link.FromShape), to = Box(link.ToShape);
			double[] start, end, mid;
			// Connectors are drawn as straight lines from box edge to box edge, and a
			// self-transition as a fixed loop over the top right corner, regardless of the
			// connector's routing style.
			if (link.FromShape == link.ToShape)
			{
				// A loop over the shape's top right corner.
				int x = from[2] - 12, y = from[1];
				start = new double[] { x, y };
				mid = new double[] { x + 12, y - 24 };
				end = new double[] { from[2], y + 12 };
				Record(27, x, y); // EMR_MOVETOEX
				Record(54, x, y - 24); // EMR_LINETO
				Record(54, x + 24, y - 24);
				Record(54, x + 24, y + 12);
				Record(54, from[2], y + 12);
				Arrow(x + 24, y + 12, from[2], y + 12);
			}
			else
			{
				start = Edge(from, Center(to));
				end = Edge(to, Center(from));
				mid = new[] { (start[0] + end[0]) / 2, (start[1] + end[1]) / 2 };
				Record(27, (int)start[0], (int)start[1]);
				Record(54, (int)end[0], (int)end[1]);
				Arrow(start[0], start[1], end[0], end[1]);
			}
			foreach (TextConnectorDecoratorDescription decorator in link.GetDecoratorDescriptions().OfType<TextConnectorDecoratorDescription>())
			{
				string text = link.GetDecoratorText(decorator.Name), position = link.GetDecoratorPosition(decorator.Name).ToString();
				if (string.IsNullOrEmpty(text)) continue;
				double[] at = position.EndsWith("From") ? new[] { (3 * start[0] + end[0]) / 4, (3 * start[1] + end[1]) / 4 }
					: position.EndsWith("To") ? new[] { (start[0] + 3 * end[0]) / 4, (start[1] + 3 * end[1]) / 4 } : mid;
				Text(text, (int)at[0] - CharWidth * text.Length / 2, (int)at[1] + (position.StartsWith("Bottom") ? 2 : -LineHeight));
			}
		}

		private static double[] Center(int[] box) { return new[] { (box[0] + box[2]) / 2.0, (box[1] + box[3]) / 2.0 }; }

		/// <summary>Where the line from the box's center toward a point leaves the box.</summary>
		private static double[] Edge(int[] box, double[] toward)
		{
			double[] center = Center(box);
			double dx = toward[0] - center[0], dy = toward[1] - center[1];
			double t = Math.Min(dx == 0 ? double.MaxValue : (box[2] - box[0]) / 2.0 / Math.Abs(dx), dy == 0 ? double.MaxValue : (box[3] - box[1]) / 2.0 / Math.Abs(dy));
			if (t > 1) t = 1;
			return new[] { center[0] + dx * t, center[1] + dy * t };
		}

		/// <summary>A hollow arrow head at the end of the line.</summary>
		private void Arrow(double x0, double y0, double x1, double y1)
		{
			double length = Math.Sqrt((x1 - x0) * (x1 - x0) + (y1 - y0) * (y1 - y0));
			if (length == 0) return;
			double ux = (x1 - x0) / length, uy = (y1 - y0) / length;
			short[] points = { (short)x1, (short)y1, (short)(x1 - 10 * ux - 5 * uy), (short)(y1 - 10 * uy + 5 * ux), (short)(x1 - 10 * ux + 5 * uy), (short)(y1 - 10 * uy - 5 * ux) };
			List<byte> data = new List<byte>();
			foreach (int value in new[] { points.Where((p, i) => i % 2 == 0).Min(), points.Where((p, i) => i % 2 == 1).Min(), points.Where((p, i) => i % 2 == 0).Max(), points.Where((p, i) => i % 2 == 1).Max(), 3 })
			{
				data.AddRange(BitConverter.GetBytes(value));
			}
			foreach (short point in points) data.AddRange(BitConverter.GetBytes(point));
			Record(86, data.ToArray()); // EMR_POLYGON16
		}

		private void Text(string text, int x, int y)
		{
			byte[] chars = Encoding.Unicode.GetBytes(text);
			int padded = (chars.Length + 3) / 4 * 4;
			List<byte> data = new List<byte>();
			foreach (int value in new[] { x, y, x + CharWidth * text.Length, y + LineHeight, 1, 0, 0, x, y, text.Length, 76, 0, 0, 0, 0, 0, 76 + padded })
			{
				data.AddRange(BitConverter.GetBytes(value)); // bounds, GM_COMPATIBLE, scales, reference, count, string offset, options, clip, dx offset
			}
			data.AddRange(chars);
			data.AddRange(new byte[padded - chars.Length]);
			for (int i = 0; i < text.Length; i++) data.AddRange(BitConverter.GetBytes(CharWidth));
			Record(84, data.ToArray()); // EMR_EXTTEXTOUTW
			Extend(x + CharWidth * text.Length, y + LineHeight);
			Extend(x, y);
		}

		private void Extend(int x, int y)
		{
			left = Math.Min(left, x);
			top = Math.Min(top, y);
			right = Math.Max(right, x);
			bottom = Math.Max(bottom, y);
		}

		private void Record(int type, params int[] values)
		{
			Record(type, values.SelectMany(BitConverter.GetBytes).ToArray());
		}

		private void Record(int type, byte[] data)
		{
			writer.Write(type);
			writer.Write(8 + data.Length);
			writer.Write(data);
			records++;
		}

		private byte[] Finish()
		{
			if (left > right) left = top = right = bottom = 0;
			byte[] bytes = stream.ToArray();
			// This header gives a fixed device size of 1920 by 1080 pixels and 508 by 286
			// millimetres, whatever display the file is made on.
			int[] header = { left, top, right, bottom, left * 2540 / 96, top * 2540 / 96, right * 2540 / 96, bottom * 2540 / 96,
				0x464D4520, 0x10000, bytes.Length, records, 3, 0, 0, 0, 1920, 1080, 508, 286 };
			for (int i = 0; i < header.Length; i++) BitConverter.GetBytes(header[i]).CopyTo(bytes, 8 + 4 * i);
			return bytes;
		}
	}
}
