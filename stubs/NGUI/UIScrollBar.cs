// Replacement of NGUI's UIScrollBar (outside UI library): a slider that scrolls.
public class UIScrollBar : UISlider
{
}
