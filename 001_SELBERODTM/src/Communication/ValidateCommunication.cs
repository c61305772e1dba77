/*
 * Callback signature carrying the sender and whether validation succeeded.
 */
using System;

namespace SELBERO.DTM.Communication{
	public delegate void DelegateValidateFinished(Object source, Boolean success);
}
