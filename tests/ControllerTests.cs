/*
 * Checks the ordering Controller gives to ArrayList.Sort. Boards sort by BoardType first, and by
 * MACAddress only among boards of equal type. Comparing a Controller against a string throws
 * ArgumentException.
 */
using System;
using System.Collections;
using Com.ELBETO.VertX.ControllerLib;
using Xunit;

public class ControllerTests
{
    static Controller Board(string boardType, string mac)
    {
        Controller c = new Controller();
        c.BoardType = boardType;
        c.MACAddress = mac;
        return c;
    }

    [Fact]
    public void SortsByBoardTypeThenMac()
    {
        ArrayList list = new ArrayList();
        list.Add(Board("VX2", "00:00:00:00:00:01"));
        list.Add(Board("VX1", "00:00:00:00:00:09"));
        list.Add(Board("VX1", "00:00:00:00:00:02"));
        // The "VX" board sorts first despite having the highest MAC, which shows board type is
        // decided before MAC; "VX" also comes before "VX1" as its shorter prefix.
        list.Add(Board("VX", "FF:00:00:00:00:00"));
        list.Sort();

        Assert.Equal("VX FF:00:00:00:00:00", ((Controller)list[0]).BoardType + " " + ((Controller)list[0]).MACAddress);
        Assert.Equal("VX1 00:00:00:00:00:02", ((Controller)list[1]).BoardType + " " + ((Controller)list[1]).MACAddress);
        Assert.Equal("VX1 00:00:00:00:00:09", ((Controller)list[2]).BoardType + " " + ((Controller)list[2]).MACAddress);
        Assert.Equal("VX2 00:00:00:00:00:01", ((Controller)list[3]).BoardType + " " + ((Controller)list[3]).MACAddress);
        Assert.Throws<ArgumentException>(() => new Controller().CompareTo("VX1"));
    }
}
