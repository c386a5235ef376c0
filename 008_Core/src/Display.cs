/*
 * Lays out camera windows and the other tool windows inside a rectangle given by a top-left point
 * and a size. SetFormLocation is the entry point. It measures the non-camera forms and tries the
 * camera block both as a left column and as a top strip by calling SetCameraViewLocation twice. It
 * keeps the layout with the larger camera area and flows the remaining forms into the leftover
 * space. SetCameraViewLocation picks camera sizes with SetCameraVerticalViewLocation, applies them
 * with ResizeCameraForms and places the forms with FlowLayoutForm. Each layout call moves and
 * resizes the passed forms directly, so a later call overwrites earlier placements.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using System.Collections;

namespace Core
{
    public class Display
    {
        /// <summary>
        /// Form respect to dock
        /// </summary>
        public static Size SetCameraViewLocation(Form[] forms, Size space, Point location, Size assetconfigsize, Size pavementconfigsize)
        {
            // Indices of live forms are gathered with every asset-named form ahead of every
            // pavement-named form, and FlowLayoutForm places them in that order; a name containing
            // both words is listed twice.
            int countasset = 0;
            int countpavement = 0;
            ArrayList list = new ArrayList();
            for (int i = 0; i < forms.Length; i++)
                if (forms[i] != null && !forms[i].IsDisposed && forms[i].Name.ToLower().Contains("asset"))
                {
                    list.Add(i);
                    countasset++;
                }
            for (int i = 0; i < forms.Length; i++)
                if (forms[i] != null && !forms[i].IsDisposed && forms[i].Name.ToLower().Contains("pavement"))
                {
                    list.Add(i);
                    countpavement++;
                }
            Size assetsize = new Size(0, 0);
            Size pavementsize= new Size(0, 0);
            // With no camera form nothing is sized or moved, and the caller sees a zero area.
            if (countasset == 0 && countpavement == 0)
                return new Size(0, 0);

            // The flag is true when the equal-width candidate won, which makes FlowLayoutForm
            // place the camera forms in rows; otherwise it places them in columns.
            bool status = SetCameraVerticalViewLocation(space, location, countasset, countpavement, assetconfigsize, pavementconfigsize, ref assetsize,ref pavementsize);
            ResizeCameraForms(forms,assetsize, pavementsize); 
            Size size=FlowLayoutForm(forms, space, location, list,status);
            return size;
        }
        /// <summary>
        /// Border thickness is taken as the difference between outer and client size. The requested
        /// width is shrunk by it before Drawing.Sizes.ResizeFixWidth, and it is added back on both
        /// axes when setting Size. The result is the client size read back after the resize, which
        /// can differ from the request if the window does not take it.
        /// </summary>
        static Size SetWindowSize(Form form, Size size)
        {
            Size newsize = Drawing.Sizes.ResizeFixWidth(size, size.Width - form.Width + form.ClientSize.Width);
            form.Size = new Size(newsize.Width + form.Width - form.ClientSize.Width, newsize.Height + form.Height - form.ClientSize.Height);
            return new Size(form.Width - (form.Width - form.ClientSize.Width), form.Height - (form.Height - form.ClientSize.Height));
        }
         /// <summary>
         /// Scores two candidate camera sizes on a throwaway sizable tool window, used only to
         /// measure window chrome. It hands back the requested capture sizes of the candidate with
         /// the larger total window area, not the measured ones.
         /// </summary>
         static bool SetCameraVerticalViewLocation(Size space, Point location, int countasset, int countpavement, Size assetCaptureSize, Size pavementCaptureSize, ref Size assetsize, ref Size pavementsize)
         {
            Form form1 = new Form();
            form1.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Size tempasset1 = new Size(0, 0);
            Size temppavement1 = new Size(0, 0);
            // First candidate: each camera type gets an equal share of the full width, one share
            // per form of that type.
            if (countasset != 0)
                tempasset1 = Drawing.Sizes.ResizeFixWidth(assetCaptureSize, space.Width / countasset - (form1.Height - form1.ClientSize.Height));
            if (countpavement != 0)
                temppavement1 = Drawing.Sizes.ResizeFixWidth(pavementCaptureSize, space.Width / countpavement - (form1.Height - form1.ClientSize.Height));

            Size assetsize1 = SetWindowSize(form1, tempasset1);
            Size pavementsize1 = SetWindowSize(form1, temppavement1);
            int totalheight, assetShare, pavementShare;
            // If the two stacked heights overflow, the height is split in proportion. For example,
            // heights 300 and 500 in a space 600 high give a total of 800 and shares of 225 and
            // 375; each capture size is then refitted to its share by height.
            if (assetsize1.Height + pavementsize1.Height > space.Height)
            {
                totalheight = assetsize1.Height + pavementsize1.Height;
                assetShare = (int)(((double)assetsize1.Height / (double)totalheight) * space.Height);
                pavementShare = (int)(((double)pavementsize1.Height / (double)totalheight) * space.Height);
                tempasset1 = Drawing.Sizes.ResizeFixHeigh(assetCaptureSize, assetShare - (form1.Height - form1.ClientSize.Height));
                temppavement1 = Drawing.Sizes.ResizeFixHeigh(pavementCaptureSize, pavementShare - (form1.Height - form1.ClientSize.Height));
                assetsize1 = SetWindowSize(form1, tempasset1);
                pavementsize1 = SetWindowSize(form1, temppavement1);
            }
            // The area counts every form of each type, so both window size and window count decide
            // the winner.
            double totalarea1 = assetsize1.Width * assetsize1.Height * countasset + pavementsize1.Width * pavementsize1.Height * countpavement;

            // Second candidate mirrors the first: equal shares of the height, with widths scaled
            // down in proportion if the two side by side overflow the width.
            Size tempasset2 = new Size(0, 0);
            Size temppavement2 = new Size(0, 0);
            if (countasset != 0)
                tempasset2 = Drawing.Sizes.ResizeFixHeigh(assetCaptureSize, space.Height / countasset - (form1.Height - form1.ClientSize.Height));
            if (countpavement != 0)
                temppavement2 = Drawing.Sizes.ResizeFixHeigh(pavementCaptureSize, space.Height / countpavement - (form1.Height - form1.ClientSize.Height));
            assetsize1 = SetWindowSize(form1, tempasset2);
            pavementsize1 = SetWindowSize(form1, temppavement2);
            int totalwidth;
            if (assetsize1.Width + pavementsize1.Width > space.Width)
            {
                totalwidth = assetsize1.Width + pavementsize1.Width;
                assetShare = (int)(((double)assetsize1.Width / (double)totalwidth) * space.Width);
                pavementShare = (int)(((double)pavementsize1.Width / (double)totalwidth) * space.Width);
                tempasset2 = Drawing.Sizes.ResizeFixWidth(assetCaptureSize, assetShare - (form1.Width - form1.ClientSize.Width));
                temppavement2 = Drawing.Sizes.ResizeFixWidth(pavementCaptureSize, pavementShare - (form1.Width - form1.ClientSize.Width));
                assetsize1 = SetWindowSize(form1, tempasset2);
                pavementsize1 = SetWindowSize(form1, temppavement2);
            }
            double totalarea2 = assetsize1.Width * assetsize1.Height * countasset + pavementsize1.Width * pavementsize1.Height * countpavement;
            // A tie goes to the second candidate and returns false.
            if (totalarea1 > totalarea2)
            {
                assetsize = tempasset1;
                pavementsize = temppavement1;
                return true;
            }
            else
            {
                assetsize = tempasset2;
                pavementsize = temppavement2;
                return false;
            }
        }
        /// <summary>
        /// A form whose name holds both words gets the asset size first and the pavement size last.
        /// </summary>
        static void ResizeCameraForms(Form[] forms, Size asset, Size pavement)
        {
            for (int i = 0; i < forms.Length; i++)
            {
                if (forms[i] != null && !forms[i].IsDisposed && forms[i].Name.ToLower().Contains("asset"))
                    SetWindowSize(forms[i], asset);
                if (forms[i] != null && !forms[i].IsDisposed && forms[i].Name.ToLower().Contains("pavement"))
                    SetWindowSize(forms[i], pavement);
            }
        }
        /// <summary>
        /// list holds boxed form indices in placement order. currentrow is the index of the form
        /// that started the current row or column, so a wrapped form is placed relative to it
        /// rather than to its predecessor.
        /// </summary>
        public static Size FlowLayoutForm(Form[] forms,Size space,Point location,ArrayList list,bool isHorizontal)
        {
            int currentrow = -1;
            if (list.Count > 0)
            {
                currentrow = Convert.ToInt32(list[0]);
                forms[currentrow].Location = location;
            }

            int maxw = currentrow == -1 ? location.X : forms[currentrow].Right;
            int maxh = currentrow == -1 ? location.Y : forms[currentrow].Bottom;
            // Row mode: each form goes next to the previous one. When its right edge passes
            // location.X plus space.Width, it is moved below the row's first form and starts a new
            // row; height is not checked here.
            if (isHorizontal)
            {
                for (int i = 1; i < list.Count; i++)
                {
                    int current = Convert.ToInt32(list[i]);
                    forms[current].Location = NORRETO.Location.Nextto(forms[Convert.ToInt32(list[i - 1])]);
                    if (forms[current].Right > space.Width + location.X)
                    {
                        forms[current].Location = NORRETO.Location.Below(forms[currentrow]);
                        currentrow = current;
                    }
                    // maxw and maxh track the far edges of every placed form, not only the last
                    // one, for the returned extent.
                    if (forms[current].Bottom > maxh)
                        maxh = forms[current].Bottom;
                    if (forms[current].Right > maxw)
                        maxw = forms[current].Right;
                }
            }
            else
            {
                // Column mode mirrors row mode: forms stack below the previous one and wrap beside
                // the column's first form once a bottom edge passes location.Y plus space.Height.
                for (int i = 1; i < list.Count; i++)
                {
                    int current = Convert.ToInt32(list[i]);
                    forms[current].Location = NORRETO.Location.Below(forms[Convert.ToInt32(list[i - 1])]);
                    if (forms[current].Bottom > space.Height + location.Y)
                    {
                        forms[current].Location = NORRETO.Location.Nextto(forms[currentrow]);
                        currentrow = current;
                    }
                    if (forms[current].Bottom > maxh)
                        maxh = forms[current].Bottom;
                    if (forms[current].Right > maxw)
                        maxw = forms[current].Right;
                }
            }
            // Returns the bounding size of placed forms relative to location, the first form
            // included; with no form it is zero.
            return new Size(maxw-location.X, maxh - location.Y);
        }

        /// <summary>
        /// Form Respect to location
        /// </summary>
        public static void SetFormLocation(Form[] forms, Size space, Point location,Size assetSize, Size pavementSize, ArrayList xfill, ArrayList yfill)
        {
            // Splits the space between the camera block and every live form whose name lacks
            // "camera". maxwidth and maxheight record the largest such form, which sets the room
            // reserved beside or below the cameras.
            int maxwidth = 0;
            int maxheight = 0;

            int gpsindex = -1;
            int mapindex=-1;
            ArrayList rest = new ArrayList();

            for (int i = 0; i < forms.Length; i++)
                if (forms[i] != null && !forms[i].IsDisposed && !forms[i].Name.ToLower().Contains("camera"))
                {
                    if (maxwidth < forms[i].Width)
                        maxwidth = forms[i].Width;
                    if (maxheight < forms[i].Height)
                        maxheight = forms[i].Height;

                    // GPS forms are moved to the front of rest so they are placed first. The map
                    // form is matched by its caption rather than its Name and is kept out of rest
                    // until the layout side is known. With several GPS forms, the last one found
                    // is the one squared later.
                    if (forms[i].Name.ToLower().Contains(Core.Enum.DatabaseType.GPS.ToString().ToLower()))
                    {
                        gpsindex = i;
                        if (rest.Count > 0)
                            rest.Insert(0, i);
                        else
                            rest.Add(i);
                    }
                    else if (forms[i].Text.ToLower().Equals("map"))
                    {
                        mapindex = i;
                    }
                    else
                        rest.Add(i);
                }

            // Reserved room is capped at half the space width and half its height.
            if (maxwidth > space.Width * 0.5)
                maxwidth = (int)(space.Width * 0.5);
            if (maxheight > space.Height * 0.5)
                maxheight = (int)(space.Height * 0.5);


            if (maxwidth > space.Width)
                maxwidth = space.Width;

            Point pointrest = new Point();
            bool isverticalleft = true;
            Size Rest;
            // Both trials really resize and move the camera forms. After their returned areas are
            // compared, the winner is run again so the forms end in that layout.
            Size CameraArea = SetCameraViewLocation(forms, new Size(space.Width - maxwidth, space.Height), location,assetSize,pavementSize);
            Size CameraArea2 = SetCameraViewLocation(forms, new Size(space.Width, space.Height - maxheight), location, assetSize, pavementSize);
            // Equal areas choose the top-strip layout.
            if (Drawing.Sizes.Area(CameraArea) > Drawing.Sizes.Area(CameraArea2))
            {
                isverticalleft = true;
                CameraArea = SetCameraViewLocation(forms, new Size(space.Width - maxwidth, space.Height), location, assetSize, pavementSize);
                // Cameras on the left: the other forms take the column to their right. The GPS
                // form is made square at the column width, and the map form is stretched to that
                // width and placed ahead of everything else in rest.
                Rest = new Size(space.Width - CameraArea.Width, space.Height);
                if (gpsindex != -1)
                    forms[gpsindex].Size = new Size(Rest.Width, Rest.Width);
                if (mapindex != -1)
                {
                    forms[mapindex].Size = new Size(Rest.Width, forms[mapindex].Height);
                    if (rest.Count > 0)
                        rest.Insert(0, mapindex);
                    else
                        rest.Add(mapindex);
                }

                pointrest = new Point(location.X + CameraArea.Width, location.Y);
            }
            else
            {
                isverticalleft = false;
                CameraArea = SetCameraViewLocation(forms, new Size(space.Width, space.Height - maxheight), location, assetSize, pavementSize);
                // Cameras on top: the map form is stretched across the full width directly under
                // the cameras and counted into the camera area. The flowing forms therefore start
                // below it with that much less height, and the GPS form becomes a square whose
                // side is the remaining height.
                Rest = new Size(space.Width, space.Height - CameraArea.Height);
                if (mapindex != -1)
                {
                    forms[mapindex].Size = new Size(Rest.Width, forms[mapindex].Height);
                    forms[mapindex].Location = new Point(location.X, location.Y + CameraArea.Height);
                    CameraArea.Height = CameraArea.Height + forms[mapindex].Height;
                    Rest.Height = Rest.Height - forms[mapindex].Height;
                }
                pointrest = new Point(location.X, location.Y + CameraArea.Height);
                if (gpsindex != -1)
                    forms[gpsindex].Size = new Size(Rest.Height, Rest.Height);
            }

            int assumedwidth;
            int assumedheight;
            // assumedwidth and assumedheight are the sizes given to fill forms. xfill names forms
            // that share the leftover width when cameras are on top, and yfill names forms that
            // share the leftover height when cameras are on the left.
            if (!isverticalleft)
            {
                assumedwidth = 0;
                assumedheight = Rest.Height;
                if (xfill != null && xfill.Count > 0)
                {
                    // Width of forms not in xfill is summed, then the width left over is shared
                    // evenly by the xfill forms.
                    for (int i = 0; i < rest.Count; i++)
                        if (!xfill.Contains(forms[Convert.ToInt32(rest[i])].Name))
                            assumedwidth += forms[Convert.ToInt32(rest[i])].Width;
                    // Example: Rest.Width 1000, other forms 200 and 300 wide, and two xfill names
                    // give 250 each. The divisor is the number of names in xfill, whether or not
                    // each name matches a form.
                    assumedwidth = (Rest.Width - assumedwidth) / xfill.Count;
                }
            }
            else
            {
                assumedwidth = Rest.Width;
                assumedheight = 0;
                if (yfill != null && yfill.Count > 0)
                {
                    for (int i = 0; i < rest.Count; i++)
                        if (!yfill.Contains(forms[Convert.ToInt32(rest[i])].Name))
                            assumedheight += forms[Convert.ToInt32(rest[i])].Height;
                    // The height left over is shared evenly by the yfill forms.
                    assumedheight = (Rest.Height - assumedheight) / yfill.Count;
                }
            }

            // Names are matched against Form.Name. An xfill form always gets assumedwidth, which
            // is the full column width in the left layout; in the top layout it also gets the full
            // strip height. A yfill form mirrors this.
            for (int i = 0; i < rest.Count; i++)
            {
                int index=Convert.ToInt32(rest[i]);
                if (xfill != null && xfill.Contains(forms[index].Name))
                {
                    if (!isverticalleft)
                        forms[index].Height = assumedheight;
                    forms[index].Width = assumedwidth;
                }
                if (yfill != null && yfill.Contains(forms[index].Name))
                {
                    if (isverticalleft)
                        forms[index].Width = assumedwidth;
                    forms[index].Height = assumedheight;
                }
            }

            // Cameras on the left flow the rest in rows across the column, and cameras on top flow
            // it in columns across the strip. In the top layout the map form is not in rest and
            // stays where it was put.
            FlowLayoutForm(forms, Rest, pointrest, rest, isverticalleft);
        }
    }
}
