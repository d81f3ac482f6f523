/*
 * Declares an empty internal class with no members or behaviour.
 */
using System;

class EventHandler
{
}
